// FreeSql ORM のスタンドイン
using System.Collections.Generic;
using System.Threading.Tasks;

namespace FreeSql
{
    /// <summary>
    /// Select・Insert・Update が組み立てた SQL と、@名前 で渡すパラメータ
    /// </summary>
    public class Statement<T>
    {
        private readonly SqliteFreeSql _orm;
        private string _sql;
        private object _parms;

        internal Statement(SqliteFreeSql orm, string sql, object parms)
        {
            _orm = orm;
            _sql = sql;
            _parms = parms;
        }

        public Statement<T> WithSql(string sql, object parms)
        {
            _sql = sql;
            _parms = parms;
            return this;
        }

        public Statement<T> SetSource(T source)
        {
            _parms = source;
            return this;
        }

        /// <summary>
        /// Runs any built SQL as a query, even an INSERT or UPDATE; FreeSql offers ToList only on
        /// selects.
        /// </summary>
        public List<T> ToList()
        {
            return _orm.Query<T>(_sql, _parms);
        }

        public async Task<int> ExecuteAffrowsAsync()
        {
            return await _orm.ExecuteAsync<T>(_sql, _parms);
        }
    }
}
