/*
 * Declares the activity events: gift bag changes carrying a GiftType, activity switch changes, and
 * a successful OS rank fetch.
 */
using Assets.Src.Core.Framework;
using Assets.Src.SG.Server.Enum;
using FF.Event;

namespace Assets.Src.SG.M.MActivity
{
    /// <summary>
    /// 活动EG事件分组
    /// </summary>
    class ActivityEventGroup : EventGroup
    {
        // 礼包变化
        public readonly Event<ActivityService, GiftType> OnGiftBagChanged;

        // 活动开启状态变化（新增或有变化列表）
        public readonly Event<ActivityService> OnSwitchChanged;

        // OS活动排行榜获取成功
        public readonly Event<OSRankService> OnGetOSRankSucc;

        /// <summary>
        /// Each readonly event is assigned only here, through InitEvent's out parameter.
        /// </summary>
        public ActivityEventGroup()
        {
            this.InitEvent(out OnGiftBagChanged);
            this.InitEvent(out OnSwitchChanged);
            this.InitEvent(out OnGetOSRankSucc);
        }
    }
}
