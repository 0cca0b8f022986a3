/*
 * Serialized data for a guide group: its condition command models, with the item type fixed to
 * GUIDE_GROUP.
 */
using System;
using UnityEngine;
using Assets.Src.SG.Server.Enum;
using System.Collections.Generic;

using Assets.Src.Core.Framework.Domain;

namespace Assets.Src.SG.M.MGuide.Domain
{
    [Serializable]
    public class GuideGroupModel : BasicItemModel
    {
        [SerializeField]
        private GuideCmdModel[] conditions;
        
        public IList<GuideCmdModel> Conditions { get { return conditions; } }

		public override SGItemType ItemType{ get { return SGItemType.GUIDE_GROUP; } }
    }
}
