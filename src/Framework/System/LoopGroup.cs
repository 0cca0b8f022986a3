namespace Assets.Src.SG.System
{
    /// <summary>
    /// Looper 所属的组，LoopService 按组启停
    /// </summary>
    public enum LoopGroup
    {
        /// <summary>
        /// 系统组，始终运行
        /// </summary>
        SYSTEM,

        /// <summary>
        /// 普通组，游戏数据加载后运行，断线、重载时停下
        /// </summary>
        NORMAL
    }
}
