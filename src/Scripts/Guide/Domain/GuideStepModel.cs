/*
 * Serialized data for a guide step: the group ID it belongs to, a completeGroup flag and its
 * command models, with the item type fixed to GUIDE_STEP.
 */
using System;
using UnityEngine;
using Assets.Src.SG.Server.Enum;
using System.Collections.Generic;

using Assets.Src.Core.Framework.Domain;

namespace Assets.Src.SG.M.MGuide.Domain
{
    [Serializable]
    public class GuideStepModel : BasicItemModel
    {
        [SerializeField]
        private int groupID;

        [SerializeField]
        private bool completeGroup;

        [SerializeField]
        private GuideCmdModel[] cmds;

        public int GroupID { get { return groupID; } }

        public bool CompleteGroup { get { return completeGroup; } }

        public IList<GuideCmdModel> Cmds { get { return cmds; } }

		public override SGItemType ItemType { get { return SGItemType.GUIDE_STEP; } }
    }
}
