/*
 * Holds one process-wide instance whose IFreeSql opens the relative path dispenser.db, so the
 * working directory picks the file; structure sync creates missing tables on first use.
 */
using FreeSql;

namespace Garretor.Dispenser.Managers
{
    /// <summary>
    /// アプリ全体で共有するオブジェクトを持つ
    /// </summary>
    public class GlobalManager
    {
        public static GlobalManager Instance { get; } = new GlobalManager();

        /// <summary>
        /// 作業ディレクトリの dispenser.db への接続
        /// </summary>
        public IFreeSql FreeSql { get; } = new FreeSqlBuilder()
            .UseConnectionString(DataType.Sqlite, "Data Source=dispenser.db")
            .UseAutoSyncStructure(true)
            .Build();

        private GlobalManager()
        {
        }
    }
}
