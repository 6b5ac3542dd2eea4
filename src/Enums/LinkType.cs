namespace Garretor.Dispenser.Enums
{
    /// <summary>
    /// リンクの種類
    /// 上流リンク UpStreamLink
    /// 下流リンク DownStreamLink
    /// </summary>
    public enum LinkType
    {
        /// <summary>
        /// The raw SQL filters on these integers, so the values must not change.
        /// </summary>
        UpStreamLink = 0,
        DownStreamLink = 1
    }
}
