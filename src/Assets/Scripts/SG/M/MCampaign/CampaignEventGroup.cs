/*
 * Declares the campaign events, each raised with the CampaignService as its first argument.
 */
using FF.Event;
using Assets.Src.Core.Framework;
using Assets.Src.Core.Common;
using Assets.Src.SG.M.MCampaign.Domain;
using Assets.Src.SG.Server.Enum;
namespace Assets.Src.SG.M.MCampaign
{
    class CampaignEventGroup : EventGroup
    {
        /// <summary>
        /// 副本关卡有变化时（添加关卡），两个参数，第一个是事件发现者，第二个是添加的关卡的ID，用于使用服务端数据建立关卡模型
        /// </summary>
        public readonly Event<CampaignService, int> OnCampaignLevelChanged;

        /// <summary>
        /// 副本章节有变化时（添加章节），两个参数，第一个是事件发现者，第二个是添加的章节的ID，用于使用服务端数据建立章节模型
        /// </summary>
        public readonly Event<CampaignService, int> OnCampaignChapterChanged;

        /// <summary>
        /// Raised when a reward is gained; it carries no ID, only the service.
        /// </summary>
        public readonly Event<CampaignService> OnCampaignGainedReward;

        /// <summary>
        /// The readonly event fields can be assigned only here, which is why InitEvent fills them
        /// through out parameters.
        /// </summary>
        public CampaignEventGroup()
        {
            InitEvent<CampaignService, int>(out OnCampaignLevelChanged);
            InitEvent<CampaignService, int>(out OnCampaignChapterChanged);
            InitEvent<CampaignService>(out OnCampaignGainedReward);
        }
    }
}
