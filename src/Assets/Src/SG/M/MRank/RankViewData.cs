/*
 * Extends the award grid row data with the rank range and label of one rank reward tier, filled in
 * from a RankAwardModel.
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

using Assets.Src.SG.M.MCommon.Grid;
using Assets.Src.SG.M.MPlayer;
namespace Assets.Src.SG.M.MRank.View
{
    class RankAwardViewData : AwardGridListViewData
    {
        public RankAwardViewData()
        {
        }

        protected override void Init()
        {
            // The base Init runs first, so the inherited award grid values exist alongside the new
            // ones.
            base.Init();
            MinRank = NewVal(0);
            MaxRank = NewVal(0);
            RankStr = NewVal(string.Empty);
        }

        public ObsVal<int> MinRank
        {
            get;
            private set;
        }

        public ObsVal<int> MaxRank
        {
            get;
            private set;
        }

        public ObsVal<string> RankStr
        {
            get;
            private set;
        }
        /// <summary>
        /// Copies the tier's lowest rank, highest rank and display name; the award items themselves
        /// are not changed here.
        /// </summary>
        public void Update(RankAwardModel model)
        {
            MinRank.Value = model.MinRank;
            MaxRank.Value = model.MaxRank;
            RankStr.Value = model.GetShowName();
        }
    }
}
