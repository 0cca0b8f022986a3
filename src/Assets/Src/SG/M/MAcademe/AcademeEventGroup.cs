/*
 * Event group for the academy feature: two events raised with the AcademeService as source,
 * created and registered through InitEvent in the constructor.
 */
using Assets.Src.Core.Framework;

using FF.Event;


namespace Assets.Src.SG.M.MAcademe
{
    /// <summary>
    /// 学院事件组
    /// </summary>
    internal class AcademeEventGroup : EventGroup
    {
        // 科技列表已改变
        public readonly Event<AcademeService> OnTechListChanged;
        // 某科技升级完成
        public readonly Event<AcademeService> OnTechLevelUp;

        public AcademeEventGroup() {
            InitEvent(out OnTechListChanged);
            InitEvent(out OnTechLevelUp);
        }
    }
}
