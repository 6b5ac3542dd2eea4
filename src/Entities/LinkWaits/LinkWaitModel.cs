using System;
using Garretor.Dispenser.Enums;

namespace Garretor.Dispenser.Entities.LinkWaits
{
    /// <summary>
    /// リンク待ち表示用エンティティ
    /// </summary>
    public class LinkWaitModel
    {
        /// <summary>
        /// ビューのインデックス番号
        /// </summary>
        public int RowNum { get; set; }

        /// <summary>
        /// リンクの種類
        /// </summary>
        public LinkType LinkType { get; set; }

        /// <summary>
        /// 待ち開始時間
        /// </summary>
        public DateTime WaitStartTime { get; set; } = DateTime.Now;

        /// <summary>
        /// 待ち終了時間
        /// </summary>
        public DateTime? WaitEndTime { get; set; }

        /// <summary>
        /// 待ち時間
        /// </summary>
        public TimeSpan? DurationTimeSpan { get; set; }
    }
}
