/*
 * Abstract base for table managers; its constructor accepts an IRepository but stores nothing
 * itself.
 */
using Garretor.Repositories;

namespace Garretor.Dispenser.Managers.SQLiteManagers
{
    /// <summary>
    /// SQLite のテーブルを扱うマネージャーの基底クラス
    /// </summary>
    public abstract class SQLiteManager<T> : ISQLiteManager<T>
    {
        protected SQLiteManager(IRepository repository)
        {
        }
    }
}
