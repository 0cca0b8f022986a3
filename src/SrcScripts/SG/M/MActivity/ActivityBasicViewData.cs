/*
 * Holds observable view state for an activity panel on top of the basic panel data. Init creates
 * the type, icon and detail values, and Update copies an activity model into them so bound views
 * see the change.
 */
using Assets.Src.SG.M.MActivity.Domain;
using Assets.Src.SG.Server.Enum;

using sgmav = Assets.Src.SG.M.MActivity.View;
using sgsg = Assets.Src.SG.System;
using sgss = Assets.Src.SG.System.ServerService;
using sgv = Assets.Src.SG.M.MActivity.View;

namespace Assets.Src.SG.M.MActivity.View
{
    class ActivityBasicViewData : sgsg.BasicPanelViewData
    {
        public ActivityBasicViewData()
        {
        }

        protected override void Init()
        {
            base.Init();
            // These defaults stand until Update runs. Update never sets the type, so it stays
            // FIRST_CHARGE unless other code sets its value.
            this.Type = this.NewVal(SGActivityType.FIRST_CHARGE);
            this.TitleIcon = this.NewVal(string.Empty);
            this.DetailDesc = this.NewVal(string.Empty);
        }

        public FF.Event.Observable.ObsVal<SGActivityType> Type { get; private set; }

        public FF.Event.Observable.ObsVal<string> TitleIcon { get; private set; }

        public FF.Event.Observable.ObsVal<string> DetailDesc { get; private set; }

        public void Update(ActivityModel model, string detailDesc = "")
        {
            this.Title.Value = model.Name;
            this.TitleIcon.Value = model.ItemID.ToString();
            this.DetailDesc.Value = detailDesc;
        }
    }
}
