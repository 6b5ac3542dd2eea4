using System.Collections.Generic;

namespace Garretor.Dispenser.Entities.LinkWaits
{
    /// <summary>
    /// リンク待ち状態の表示用のエンティティ
    /// </summary>
    public class LinkWaitListModel
    {
        /// <summary>
        /// 上流リンクリスト
        /// </summary>
        public List<LinkWaitModel> UpStreamList { get; set; }

        /// <summary>
        /// 下流リンクリスト
        /// </summary>
        public List<LinkWaitModel> DownStreamList { get; set; }
    }
}
