namespace Assets.Src.SG.Server.Enum
{
    /// <summary>
    /// 作用目标
    /// </summary>
    public enum SkillTarget
    {
        /// <summary>
        /// 己方
        /// </summary>
        SELF = 1,
        /// <summary>
        /// 敌军
        /// </summary>
        OTHER = 0,
    }
}
