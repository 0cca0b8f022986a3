namespace Assets.Src.SG.Server.Enum
{
    /// <summary>
    /// 扫描模式
    /// </summary>
    public enum SkillScanMode
    {
        /// <summary>
        /// 从前往后，横排扫描
        /// </summary>
        FRONT_H_V = 1,
        /// <summary>
        /// 从前往后，竖排
        /// </summary>
        FRONT_V_H = 2,
        /// <summary>
        /// 从后往前，竖排
        /// </summary>
        BACK_V_H = 3,
    }
}
