/*
 * Read-only chapter configuration that Unity can serialize: the private serialized fields hold the
 * values, each getter returns one of them unchanged, and ItemType is fixed to
 * LEGION_CAMPAIGN_CHAPTER.
 */
using System;
using Assets.Src.Core.Framework.Domain;
using Assets.Src.SG.Server.Enum;
using UnityEngine;

namespace Assets.Src.SG.M.MLegionCampaign.Domain
{
    /// <summary>
    /// 军团副本章节配置
    /// </summary>
    [Serializable]
    class LegCampChapterModel : BasicItemModel
    {
        /// <summary>
        /// No setter or constructor argument writes these fields, so their values come only through
        /// serialization.
        /// </summary>
        [SerializeField]
        private int chapterNum;

        [SerializeField]
        private string desc;

        [SerializeField]
        private string unlockDesc;

        [SerializeField]
        private int posModelItemID;

        /// <summary>
        /// The only constructor takes no arguments and sets nothing, so each field keeps its
        /// default until deserialized.
        /// </summary>
        public LegCampChapterModel()
        {
        }

        // 章节序号（向服务器取章节时用）
        public int ChapterNum
        {
            get { return chapterNum; }
        }

        public string Desc
        {
            get { return desc; }
        }

        // 章节未解锁时的说明
        public string UnlockDesc
        {
            get { return unlockDesc; }
        }

        // 关卡位置配置（CampaignLevelPosModel）的ID
        public int PosModelItemID
        {
            get { return posModelItemID; }
        }

        /// <summary>
        /// The same for every instance; it ties this model to the chapter item type.
        /// </summary>
        public override SGItemType ItemType
        {
            get { return SGItemType.LEGION_CAMPAIGN_CHAPTER; }
        }
    }
}
