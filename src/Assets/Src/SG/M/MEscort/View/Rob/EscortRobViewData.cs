/*
 * Holds the observable state behind the rob panel. Init creates every value with an empty default.
 * The presenter then fills the values through the two Update overloads, one for the escort car and
 * one for the target troop's formation, and writes the legion name, rob count, description and
 * resource text directly.
 */
namespace Assets.Src.SG.M.MEscort.View.Rob
{
    using Assets.Src.SG;
    using Assets.Src.SG.M.MCommon.Report;
    using Assets.Src.SG.M.MEscort.Domain;
    using Assets.Src.SG.M.MForm.Domain;
    using Assets.Src.SG.System;
    using FF.Event.Observable;

    internal class EscortRobViewData : BasicPanelViewData
    {
        public EscortRobViewData()
        {
        }

        protected override void Init()
        {
            base.Init();
            // Title is not created here, so this write relies on base.Init having created it.
            this.Title.Value = "REPORT_TITLE".GetLan();
            this.EscortID = base.NewVal<long>(0L);
            this.Model = base.NewVal<EscortCarModel>(null);
            this.IconName = base.NewVal<string>(string.Empty);
            this.LegionName = base.NewVal<string>(string.Empty);
            this.EscorterName = base.NewVal<string>(string.Empty);
            this.LeftRobTime = base.NewVal<int>(0);
            this.Desc = base.NewVal<string>(string.Empty);
            this.TargetTitle = base.NewVal<string>(string.Empty);
            this.ResDesc = base.NewVal<string>(string.Empty);
            this.FormVD = base.NewData<ReportFormViewData>();
        }

        public void Update(EscortCar car)
        {
            this.EscortID.Value = car.EscortID;
            this.EscorterName.Value = car.PlayerName;
            this.Model.Value = car.Model;
            // The icon name is the model's item ID as text; for example, an ItemID of 1203 gives
            // "1203".
            this.IconName.Value = car.Model.ItemID.ToString();
            this.TargetTitle.Value = "REPORT_DETECT_TITLE".GetLan();
        }

        public void Update(OtherTroopThumb troopThumb)
        {
            // Only the thumbnail's formation fighter list is used, and the rest of the thumbnail
            // is ignored.
            this.FormVD.Update(troopThumb.FormFighterList);
        }

        public ReportFormViewData FormVD { get; private set; }

        public ObsVal<string> Desc { get; private set; }

        public ObsVal<long> EscortID { get; private set; }

        public ObsVal<string> EscorterName { get; private set; }

        public ObsVal<string> IconName { get; private set; }

        public ObsVal<int> LeftRobTime { get; private set; }

        public ObsVal<string> LegionName { get; private set; }

        public ObsVal<EscortCarModel> Model { get; private set; }

        public ObsVal<string> ResDesc { get; private set; }

        public ObsVal<string> TargetTitle { get; private set; }
    }
}
