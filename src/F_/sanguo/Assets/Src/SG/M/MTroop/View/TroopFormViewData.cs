/*
 * Holds the observable text for the troop formation screen: target, march time, soldier count,
 * power and tip. It also holds a draggable FormViewData. UpdateFormInfo refreshes the form, its
 * points, the target and the march time, then recounts soldiers. UpdatePower is refreshed
 * separately, since it depends only on the form.
 */
using Assets.Src.Core.Common;
using FF.Event.Observable;
using Assets.Src.SG.M.MForm;
using Assets.Src.SG.M.MForm.Domain;
using Assets.Src.SG.M.MGeneral.Domain;
using Assets.Src.Core.Framework;
using Assets.Src.SG.Server.Enum;

namespace Assets.Src.SG.M.MTroop.View
{
    class TroopFormViewData : ViewData
    {

        public TroopFormViewData() : base() { }
        protected override void Init()
        {
            TargetDesc = NewVal("");
            TimeDesc = NewVal("");
            SoldierNumDesc = NewVal("");
            DeadWeightDesc = NewVal("");
            PowerDesc = NewVal("");
            UnRepairDesc = NewVal("");
            TipDesc = NewVal("");

            Form = NewData<FormViewData>();
            Form.CanDrag.Value = true;

        }

        public ObsVal<string> TargetDesc{get; private set;}
        public ObsVal<string> TimeDesc{get; private set;}
        public ObsVal<string> SoldierNumDesc{get; private set;}
        public ObsVal<string> DeadWeightDesc{get; private set;}
        public ObsVal<string> PowerDesc{get; private set;}
        public ObsVal<string> UnRepairDesc{get; private set;}
        public ObsVal<string> TipDesc{get; private set;}
        public FormViewData Form{get; private set;}


        public void UpdateFormInfo(TroopTarget target, Form form, global::System.Collections.Generic.ICollection<FormPoint> points)
        {
            TipDesc.Value = "TROOP_SET_TIP_DESC".GetLan();
            // Template forms show the save tip instead of the set tip.
            if (form.FormType == FormType.TEMPLATE) TipDesc.Value = "TROOP_SAVE_TIP_DESC".GetLan();
            Form.UpdateForm(form).UpdatePoints(points);
            TargetDesc.Value = "TROOP_TARGET_DESC".GetLan().Formatx(target.TargetDesc);
            long marchSpeedTime = 0;
            // March time is computed only for JOBS forms. Other types display zero.
            if (form.FormType == FormType.JOBS) {
                // Grid column maps to x and row to y for the distance.
                var selfPos = new UnityEngine.Vector2(target.SelfPos.Col, target.SelfPos.Row);
                var targetPos = new UnityEngine.Vector2(target.Place.Position.Col, target.Place.Position.Row);
                var len = UnityEngine.Vector2.Distance(selfPos, targetPos);
                // Grid distance times 140, plus a fixed 3000, divided by march speed, then times
                // 1000. For example, 5 cells at speed 37 gives 3700 / 37 × 1000 = 100000.
                var dis = len * 140f + 3000d;
                marchSpeedTime = (long) ((dis / form.MarchSpeed) * 1000d);
            }
            TimeDesc.Value = Local.Ins["TROOP_TIME_DESC"].Value.Formatx(marchSpeedTime.FormatTimeSpan(false));
            UpdateSoldierNum();

        }

        public void UpdatePower(Form form)
        {
            PowerDesc.Value = "TROOP_POWER_DESC".GetLan().Formatx(form.GetPower().Format_resource());
        }

        public void UpdateSoldierNum()
        {
            var values = (FormIndex[])global::System.Enum.GetValues(typeof(FormIndex));
            int troopsNum = 0;
            // Only opened non-general points count, each adding at most MaxTroopsNum. With cap
            // 1000 and open points holding 500, 1200 and 0, the total is 1500 out of a capacity of
            // 3000. The Peek sum runs during Count.
            var formNum = values.Stream().Filter(i => i != FormIndex.INDEX_GEN).Map(i => Form.GetPoint(i)).Filter(i => (bool)i.Opened)
                .Peek(i => troopsNum += global::System.Math.Min((int)Form.MaxTroopsNum, (int)i.Number)).Count();
            SoldierNumDesc.Value = Local.Ins["TROOP_SOLDIER_NUM_DESC"].Value.Formatx(troopsNum, (int)Form.MaxTroopsNum * formNum);
        }
    }
}
