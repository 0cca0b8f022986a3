/*
 * A serializable record, filled through its serialized private fields, that pairs an action with
 * demand and award lists. The action is parsed from its stored string into a LocalAction each time
 * it is read.
 */
using System;
using System.Collections.Generic;
using SLua;
using UnityEngine;

namespace Assets.Src.Core.Framework.Domain
{
    /// <summary>
    /// 操作方案
    /// </summary>
    [Serializable]
    public class ActionPlanModel
    {
        [SerializeField]
        private string action;
        [SerializeField]
        private DemandModel[] demands;
        [SerializeField]
        private AwardModel[] awards;

        public LocalAction Action { get { return action.ToEnum<LocalAction>(); } }

        /// <summary>
        /// The arrays are exposed as IList, so their elements can be replaced but adding or
        /// removing items throws NotSupportedException.
        /// </summary>
        public IList<DemandModel> Demands { get { return demands; } }
        public IList<AwardModel> Awards { get { return awards; } }
    }
}
