namespace Assets.Src.SG.Server.Enum
{
    /// <summary>
    /// 区域类型
    /// </summary>
    public enum SkillRange
    {
        /// <summary>
        /// 单体
        /// </summary>
        SINGLE = 0,
        /// <summary>
        /// 横排
        /// </summary>
        HORIZONTAL = 1,
        /// <summary>
        /// 竖排
        /// </summary>
        VERTICAL = 2,
        /// <summary>
        /// 十字
        /// </summary>
        PLUS = 3,
        /// <summary>
        /// 全体
        /// </summary>
        ALL = 4,
    }
}
