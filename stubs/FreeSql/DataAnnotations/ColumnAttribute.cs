// FreeSql ORM のスタンドイン
using System;

namespace FreeSql.DataAnnotations
{
    /// <summary>
    /// 列の設定
    /// </summary>
    public class ColumnAttribute : Attribute
    {
        /// <summary>
        /// 自動採番の主キーか
        /// </summary>
        public bool IsIdentity { get; set; }
    }
}
