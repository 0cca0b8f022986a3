/*
 * Serializable, Lua-visible configuration item for a campaign level. It holds its description,
 * gain text, owning chapter alias, NPC troop alias and resource cost. It reports itself as a
 * CAMPAIGN_LEVELS item, and its properties only read the serialized fields.
 */
namespace Assets.Src.SG.M.MCampaign.Domain {
    using Assets.Src.Core.Framework.Domain;
    using Assets.Src.SG.Server.Enum;
    using global::System;
    using global::System.Runtime.CompilerServices;
    using SLua;
    using UnityEngine;

    [Serializable, CustomLuaClass]
    internal class CampaignLevelModel : BasicItemModel
    {
        [SerializeField]
        private string desc;
        [SerializeField]
        private string gainDesc;
        [SerializeField]
        private string chapterAlias;
        [SerializeField]
        private string npcTroop;
        [SerializeField]
        private int costResNum;

        public string Desc
        {
            get
            {
                return this.desc;
            }
        }

        /// <summary>
        /// Normalises missing gain text to the empty string. A blank field and the literal text
        /// "null" both give string.Empty; any other text, such as "Gold x100", is returned
        /// unchanged.
        /// </summary>
        public string GainDesc
        {
            get
            {
                if (FFExtensions.IsBlank(this.gainDesc) || (this.gainDesc == "null"))
                {
                    return string.Empty;
                }
                return this.gainDesc;
            }
        }

        public string ChapterAlias
        {
            get
            {
                return this.chapterAlias;
            }
        }

        public string NpcTroopAlias
        {
            get
            {
                return this.npcTroop;
            }
        }

        public int CostResNum
        {
            get
            {
                return this.costResNum;
            }
        }

        public Vector3 Pos
        {
            get
            {
                return default(Vector3);
            }
        }

        public override SGItemType ItemType
        {
            get
            {
                return SGItemType.CAMPAIGN_LEVELS;
            }
        }
    }
}
