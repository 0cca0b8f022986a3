/*
 * Serialized configuration of a campaign chapter: its star cap, campaign type, level layout
 * reference, required office, map, neighbouring chapters and reward boxes. Each is exposed through
 * a read-only property.
 */
using Assets.Src.SG.Server.Enum;
using UnityEngine;
using Assets.Src.Core.Framework.Domain;
using System.Collections.Generic;
using Assets.Src.SG.Server;
using Assets.Src.Core.Common;

namespace Assets.Src.SG.M.MCampaign.Domain {
    [SLua.CustomLuaClassAttribute]
    [global::System.Serializable]
    class CampaignChapterModel : BasicItemModel{
        [SerializeField]
        private int maxStar;
        public int MaxStar {
            get { return maxStar; }
        }

        [SerializeField]
        private string campaignType;
        /// <summary>
        /// Parsed from the stored string on each read. CampaignService uses it to pick the Campaign
        /// that receives this chapter.
        /// </summary>
        public CampaignType Type {
            get { return campaignType.ToEnum<CampaignType>(); }
        }

        [SerializeField]
        private int posModelItemID;
        /// <summary>
        /// Item ID of the CampaignLevelPosModel that CampaignService uses to place this chapter's
        /// levels.
        /// </summary>
        public int PosModelItemID {
            get { return posModelItemID; }
        }

        [SerializeField]
        private string officeAlias;
        /// <summary>
        /// Alias of an OfficeModel whose office level CampaignService.IsCanChallenge compares with
        /// the player's.
        /// </summary>
        public string OfficeAlias {
            get { return officeAlias; }
        }

        [SerializeField]
        private string mapID;
        public string MapID {
            get { return mapID; }
        }

        [SerializeField]
        private string nextChapterAlias;
        public string NextChapterAlias {
            get { return nextChapterAlias; }
        }

        /// <summary>
        /// True only when IsStrNotBlank accepts the alias; the same rule applies to the previous
        /// chapter below.
        /// </summary>
        public bool HasNextChapter {
            get { return nextChapterAlias.IsStrNotBlank(); }
        }
        
        [SerializeField]
        private string preChapterAlias;
        public string PreChapterAlias {
            get { return preChapterAlias; }
        }

        public bool HasPreChapter {
            get { return preChapterAlias.IsStrNotBlank(); }
        }

        [SerializeField]
        private CampaignBoxModel[] boxModelList;
        /// <summary>
        /// Read by CampaignChapter's constructor to create one CampaignBox per entry.
        /// </summary>
        public IList<CampaignBoxModel> BoxModelList {
            get { return boxModelList; }
        }

        /// <summary>
        /// Fixed as CAMPAIGN_CHAPTER, the type CampaignService passes when it loads all chapter
        /// models.
        /// </summary>
        public override SGItemType ItemType {
            get { return SGItemType.CAMPAIGN_CHAPTER; }
        }
    }
}
