namespace Assets.Src.SG.System.Visual
{
    /// <summary>
    /// 视图容器出现的方式
    /// </summary>
    public enum AppearType
    {
        /// <summary>
        /// 直接出现
        /// </summary>
        NONE,

        /// <summary>
        /// 从底部移入
        /// </summary>
        SHIFT_IN_FROM_BOTTOM
    }
}
