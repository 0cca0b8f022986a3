/*
 * Data for the other-player troop view: player ID, escort-help flag, button caption and nested
 * troop detail data. Init sets the localized title and a default confirm caption. Update turns a
 * troop thumbnail into formatted strings and refreshes the formation fighters.
 */
using Assets.Src.SG.System;
using Assets.Src.Core.Common;
using FF.Event.Observable;
using Assets.Src.SG.M.MForm.Domain;
using Assets.Src.SG.M.MTroop.View;

namespace Assets.Src.SG.M.MCommon.OtherForm
{
    class OtherPlayerFormViewData : BasicPanelViewData
    {
        public ObsVal<long> PlayerID { get; private set; }

        public ObsVal<bool> IsEscortHelp { get; private set; }

        public ObsVal<string> BtnText { get; private set; }

        public TroopDetailsViewData TroopDetailVD { get; private set; }

        protected override void Init()
        {
            base.Init();
            Title.Value = CommonExtensions.GetLan("TROOP_DETAILS_TITLE");
            PlayerID = NewVal(0L);
            IsEscortHelp = NewVal(false);
            BtnText = NewVal(CommonExtensions.GetLan("COMMON_CONFIRM_BTN_TEXT"));
            TroopDetailVD = NewData<TroopDetailsViewData>();
        }

        public void Update(OtherTroopThumb troopThumb)
        {
            // The count is passed as one current/max string; 120 and 200 give "120/200" inside the
            // localized template.
            TroopDetailVD.SoldierNumText.Value = CommonExtensions.GetLan("TROOP_DETAILS_SOLDIER_NUM").Formatx(troopThumb.Number + "/" + troopThumb.MaxNumber);
            long weight = troopThumb.DeadWeight;
            long power = troopThumb.Power;

            // Power and dead weight both go through the same resource formatter before filling
            // their templates.
            TroopDetailVD.PowerText.Value = CommonExtensions.GetLan("TROOP_POWER_DESC").Formatx(CommonExtensions.Format_resource(power));
            TroopDetailVD.DeadWeightText.Value = CommonExtensions.GetLan("TROOP_DETAILS_DEAD_WEIGHT").Formatx(CommonExtensions.Format_resource(weight));


            TroopDetailVD.FormVD.UpdateFighters(troopThumb.FormFighterList);
        }
    }
}
