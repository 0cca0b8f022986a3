namespace Assets.Src.Core.Common
{
    /// <summary>
    /// 游戏平台
    /// </summary>
    public enum GamePlatform
    {
        /// <summary>
        /// PC平台
        /// </summary>
        W,
        /// <summary>
        /// 安卓平台
        /// </summary>
        A,
        /// <summary>
        /// 苹果平台
        /// </summary>
        I
    }
}
