/*
 * Serializable, Lua-exposed static definition of a technology. It extends UpgradeItemModel with an
 * effect description and the player level at which the technology opens. Both fields are filled by
 * Unity serialization and exposed read-only, and ItemType is fixed to SCIENCE.
 */
using System;

using UnityEngine;

using Assets.Src.SG.Server.Enum;
using Assets.Src.SG.M.MCommon.Produce.Domain;

namespace Assets.Src.SG.M.MAcademe.Domain
{
    [Serializable]
    [SLua.CustomLuaClass]
    public class AcademeTechnologyModel : UpgradeItemModel 
	{
		[SerializeField]
		private string effectDesc;

        //科技开放所需玩家等级
        [SerializeField]
        private int openLevel;

        // property -----------------------------------
        public string EffectDesc {
            get { return effectDesc; }
        }

        /// <summary>
        /// AcademeService sorts its technology stream ascending by this value.
        /// </summary>
        public int OpenLevel {
            get { return openLevel; }
        }

        public override SGItemType ItemType {
            get { return SGItemType.SCIENCE; }
        }
    }
}
