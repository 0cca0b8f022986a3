/*
 * Thirteen command kinds; GuideService.CreateCmd maps each kind to its own command class, and
 * CLOSE_UI reaches it through the default case.
 */
namespace Assets.Src.SG.M.MGuide.Domain
{
    /// <summary>
    /// 引导指令类型, 与 GuideCmdModel 的参数一一对应
    /// </summary>
    public enum GuideCmdType
    {
        HIGHLIGHT,
        FOCUS,
        ASSISTANT,
        MOVE_UI,
        WAIT_UI_APPEAR,
        WAIT_UI_VANISH,
        WAIT_UI_CLICK,
        WAIT_UI_COUNT,
        BLACK_CURTAIN,
        ENABLE_CLICK,
        AUTO_GUIDE,
        OPEN_UI,
        CLOSE_UI,
    }
}
