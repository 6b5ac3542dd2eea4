// FreeSql ORM のスタンドイン
namespace FreeSql
{
    /// <summary>
    /// IFreeSql を組み立てる
    /// </summary>
    public class FreeSqlBuilder
    {
        private string _connectionString;
        private bool _autoSyncStructure;

        /// <summary>
        /// Ignores dataType, unlike FreeSql, which picks its provider by it.
        /// </summary>
        public FreeSqlBuilder UseConnectionString(DataType dataType, string connectionString)
        {
            _connectionString = connectionString;
            return this;
        }

        public FreeSqlBuilder UseAutoSyncStructure(bool value)
        {
            _autoSyncStructure = value;
            return this;
        }

        public IFreeSql Build()
        {
            return new SqliteFreeSql(_connectionString, _autoSyncStructure);
        }
    }
}
