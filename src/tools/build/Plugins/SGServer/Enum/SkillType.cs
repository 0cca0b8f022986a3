namespace Assets.Src.SG.Server.Enum
{
    /// <summary>
    /// 技能类型
    /// </summary>
    public enum SkillType
    {
        /// <summary>
        /// 默认攻击技能
        /// </summary>
        DEFAULT = 0
    }
}
