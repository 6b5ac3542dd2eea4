// FreeSql ORM のスタンドイン
namespace FreeSql
{
    /// <summary>
    /// データベースの種類
    /// </summary>
    public enum DataType
    {
        Sqlite
    }
}
