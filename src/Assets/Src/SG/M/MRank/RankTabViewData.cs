/*
 * Holds the observable values for one rank-type tab: its type, its display name and two opposite
 * selection flags. Both flags start false until the presenter fills them for each tab, setting
 * UnSelected to the negation of Selected.
 */
using Assets.Src.Core.Common;
using Assets.Src.Core.Framework;
using Assets.Src.SG.M.MRank.Domain;
using Assets.Src.SG.Server.Service;
using Assets.Src.SG.System;
using FF.Event;
using FF.Event.Observable;
using FF.IOC.Injection;
using UnityEngine;

using Assets.Src.SG.Server.Enum;
using UnityEngine.UI;

namespace Assets.Src.SG.M.MRank.View
{
    class RankTabViewData : ViewData
    {
        public RankTabViewData()
        {
        }

        protected override void Init()
        {
            Name = NewVal(string.Empty);
            Selected = NewVal(false);
            UnSelected = NewVal(false);
            // Default type, used until the presenter assigns the tab's real type.
            RankType = NewVal(SGRankType.PLAYER_POWER_RANK);
        }

        public ObsVal<string> Name
        {
            get;
            private set;
        }

        public ObsVal<bool> Selected
        {
            get;
            private set;
        }
        public ObsVal<bool> UnSelected
        {
            get;
            private set;
        }

        public ObsVal<SGRankType> RankType
        {
            get;
            private set;
        }
    }
}
