using System;

using Garretor.Entities;
using Garretor.Dispenser.Enums;

namespace Garretor.Dispenser.Entities.LinkWaits
{
    /// <summary>
    /// リンク待ち状態を維持する
    /// </summary>
    public class LinkWaitEntity : Entity
    {
        /// <summary>
        /// リンク待ち終了時間
        /// </summary>
        public DateTime? WaitEndTime { get; set; }

        /// <summary>
        /// 現在の時間
        /// </summary>
        public DateTime CurrentTime { get; set; } = DateTime.Now;

        /// <summary>
        /// リンクの種類。上流下流リンクから選択する
        /// </summary>
        public LinkType LinkType { get; set; } = LinkType.UpStreamLink;

        /// <summary>
        /// リンク待ち開始時間
        /// </summary>
        public DateTime WaitStartTime { get; set; } = DateTime.Now;
    }
}
