/*
 * Display state for one level node on the campaign map. It is held as observables created in Init
 * and refreshed from a CampaignLevel by Update.
 */
using Assets.Src.SG.M.MCampaign.Domain;
using Assets.Src.SG.M.MCommon.StarList;
using FF.Event.Observable;
using FF.Worker;

using UnityEngine;
using static Assets.Src.SG.System.ServerService;
using Assets.Src.SG.Server.Service;
using Assets.Src.SG.Server.DTO;
using Assets.Src.SG.M.MForm.Domain;
using Assets.Src.SG.Server.Enum;
using Assets.Src.SG.M.MCommon.Report;
using Assets.Src.Core.Framework;
using Assets.Src.SG.M.MCommon.ProgressBar;
using Assets.Src.Core.Common;

namespace Assets.Src.SG.M.MCampaignMap.Map
{
    class CampaignLevelViewData : Core.Framework.ViewData
    {
        protected override void Init()
        {
            ItemID = NewVal(0);
            IconName = NewVal(string.Empty);
            Name = NewVal(string.Empty);
            StarListVd = NewData<StarListViewData>();
            // The star list size is read from the CAMPAIGN_LEVEL_STAR_MAX_NUM entry in Local and
            // cast to int, so that entry must hold a numeric value.
            StarListVd.Init((int)Local.Ins["CAMPAIGN_LEVEL_STAR_MAX_NUM"], true);
            Opened = NewVal(false);
            Passed = NewVal(false);
            CanAward = NewVal(false);
            GainedAward = NewVal(false);
            // Position stays at the zero vector until Update copies level.Pos.
            Pos = NewVal(default(Vector3));
            ShowTween = NewSignal<bool>();
            ShowEffect = NewVal(false);
            LegionCampaign = NewVal(false);
            HpBar = NewData<ProgressBarViewData>();
        }

        public ObsVal<int> ItemID { get; private set; }
        public ObsVal<bool> Passed { get; private set; }
        public ObsVal<bool> CanAward { get; private set; }
        public ObsVal<bool> GainedAward { get; private set; }
        public ObsVal<string> IconName { get; private set; }
        public ObsVal<string> Name { get; private set; }
        public StarListViewData StarListVd { get; private set; }
        public ProgressBarViewData HpBar { get; private set; }
        public ObsVal<bool> LegionCampaign { get; private set; }

        public ObsVal<bool> Opened { get; private set; }
        public ObsVal<bool> ShowEffect { get; private set; }
        public ObsVal<Vector3> Pos { get; private set; }
        public ObsSignal<bool> ShowTween { get; private set; }

        /// <summary>
        /// Passing updateStar as false leaves the star list unchanged, so a caller can refresh the
        /// other fields without resetting the stars.
        /// </summary>
        public void Update(CampaignLevel level, bool updateStar = true)
        {
            ItemID.Value = level.ItemID;
            if (updateStar)
            {
                StarListVd.SetStarCount(level.Star);
            }
            Name.Value = level.Model.Name;
            Opened.Value = level.Opened;
            Pos.Value = level.Pos;
            IconName.Value = level.Model.IconName.ToString();
            // The effect shows while the level is not passed and clears once it is.
            ShowEffect.Value = !level.Passed;
        }
    }
}
