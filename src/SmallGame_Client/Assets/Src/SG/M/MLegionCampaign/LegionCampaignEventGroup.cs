/*
 * Declares the legion campaign's single change event, which carries the LegionCampaignService.
 */
using Assets.Src.Core.Framework;
using FF.Event;

namespace Assets.Src.SG.M.MLegionCampaign
{
    class LegionCampaignEventGroup : EventGroup
    {
        // 军团副本的章节或关卡信息变了
        public readonly Event<LegionCampaignService> onLegionCampaignChanged;

        public LegionCampaignEventGroup()
        {
            // A readonly field can be passed as out only inside the constructor, which is why
            // InitEvent is called here.
            InitEvent(out onLegionCampaignChanged);
        }
    }
}
