namespace Garretor.Dispenser.Managers.SQLiteManagers
{
    /// <summary>
    /// SQLite のテーブルを扱うマネージャー
    /// </summary>
    public interface ISQLiteManager<T>
    {
    }
}
