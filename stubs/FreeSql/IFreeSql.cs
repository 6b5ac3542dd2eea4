// FreeSql ORM のスタンドイン
using FreeSql;

/// <summary>
/// ORM の入口。テーブル名はクラス名、列名はプロパティ名
/// </summary>
public interface IFreeSql
{
    Statement<T> Select<T>();
    Statement<T> Insert<T>(T source);
    Statement<T> Update<T>();
}
