namespace Assets.Src.SG.M.MGuide.Domain
{
    /// <summary>
    /// 引导箭头相对聚焦目标的位置, 顺序与 GuideFocusPanel 的箭头角度表一致(大于 RIGHT 的在目标下方)
    /// </summary>
    public enum GuidePosition
    {
        LEFT,
        LEFT_TOP,
        TOP,
        RIGHT_TOP,
        RIGHT,
        RIGHT_BOTTOM,
        BOTTOM,
        LEFT_BOTTOM,
    }
}
