/*
 * Holds the observable fields for one row of a report's prosperity section. The fields are a name,
 * an icon name, a boom ratio and its display text, a map position, and a flag that chooses between
 * city display and icon display. Init gives each one an empty, zero, false or P0 default.
 */
using FF.Event.Observable;
using FF.Common;
using Assets.Src.SG;
using Assets.Src.SG.System;

namespace Assets.Src.SG.M.MCommon.Report
{
   internal class ReportProsperityItemViewData : BasicPanelViewData
    {
       public ReportProsperityItemViewData()
        {

        }

       protected override void Init()
        {
            base.Init();
            IconName = NewVal<string>(string.Empty);
            Boom = NewVal<float>(0f);
            BoomStr = NewVal<string>(string.Empty);
            Name = NewVal<string>(string.Empty);
            ShowBoom = NewVal<bool>(false);
            Position = NewVal<Pos>(Pos.P0);
        }

       public new ObsVal<string> IconName{ get; private set; }
       /// <summary>
       /// Ratio of current city boom to its maximum. ReportProsperityViewData.Update sets it only
       /// for city rows.
       /// </summary>
       public ObsVal<float> Boom { get; private set; }
       public ObsVal<string> BoomStr { get; private set; }
       public ObsVal<string> Name { get; private set; }
       public ObsVal<bool> ShowBoom { get; private set; }

       public ObsVal<Pos> Position { get; private set; }
    }
}
