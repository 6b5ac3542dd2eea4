using FreeSql.DataAnnotations;

namespace Garretor.Entities
{
    /// <summary>
    /// エンティティの基底クラス
    /// </summary>
    public class Entity
    {
        /// <summary>
        /// 自動採番の主キー
        /// </summary>
        [Column(IsIdentity = true)]
        public long Id { get; set; }
    }
}
