/*
 * Declares the rank module's events. Rank list changes and activity rank reward changes carry the
 * service and the rank type, while peak data changes carry only the service. The constructor
 * creates each event through InitEvent.
 */
using Assets.Src.Core.Framework;
using Assets.Src.SG.Server.Enum;
using FF.Event;

namespace Assets.Src.SG.M.MRank
{
    class RankEventGroup : EventGroup
    {
        // 排行榜数据变了（新的一页到达）
        public readonly Event<RankService, SGRankType> OnRankChange;
        // 活动排行榜奖励信息变了
        public readonly Event<RankService, SGRankType> OnActivityRankChange;
        // 巅峰数据变了
        public readonly Event<RankService> OnPeakednesDataChanged;

        public RankEventGroup()
        {
            InitEvent(out OnRankChange);
            InitEvent(out OnActivityRankChange);
            InitEvent(out OnPeakednesDataChanged);
        }
    }
}
