/*
 * Edits a troop formation for a subclass that supplies the Form model, its view data and the troop
 * target. User actions either change the Form directly (removing fighters, auto-filling the best
 * general and soldiers) or open other views. UpdateFigtherInfo then rebuilds each slot's view, the
 * power text and the dead weight text from a Form. SetForm sends the view data's FormInfo to the
 * form service, while OnMoveForm only swaps slot positions inside the view data.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using FF.Event;
using FF.Event.Observable;
using FF.Worker;
using FF.Common;
using FF.Common.Stream;
using FF.IOC;
using FF.IOC.Injection;
using DG.Tweening;

using Assets.Src.SG.M.MForm;
using Assets.Src.SG.M.MForm.Domain;
using Assets.Src.SG.M.MGeneral;
using Assets.Src.SG.M.MGeneral.Domain;
using Assets.Src.SG.M.MBarracks;
using Assets.Src.SG.M.MBarracks.Domain;
using Assets.Src.SG.M.MWorld;
using Assets.Src.SG.M.MWorld.Domain;
using Assets.Src.SG.M.MCapitalWar;
using Assets.Src.SG.M.MCapitalWar.Domain;
using Assets.Src.SG.M.MEquip;
using Assets.Src.Core.Framework.Domain;
using Assets.Src.SG.Server.Enum;
using Assets.Src.Core.Framework;
using Assets.Src.SG.System;

namespace Assets.Src.SG.M.MTroop.View {
    
    internal abstract class BasicEmbattlePresenter : Presenter {

        [Inject(false)]
        private FormService mFormService;
        [Inject(false)]
        private GeneralService mGeneralService;
        [Inject(false)]
        private BarracksService mBarracksService;
        [Inject(false)]
        private WorldService mWorldService;
        [Inject(false)]
        private EquipService mES;
        
        /// <summary>
        /// Subclasses supply the Form being edited, its view data and the target, and every member
        /// below reads them on each access.
        /// </summary>
        protected abstract Form CurrForm { get; }
        protected abstract TroopFormViewData CurrTroopFormVD { get; }
        protected abstract TroopTarget CurrTroopTarget { get; }

        protected BasicEmbattlePresenter() {
        }

        private FormViewData CurrFormViewData {
            get { return CurrTroopFormVD.Form; }
        }

        private TroopTarget CurrTarget {
            get { return CurrTroopTarget; }
        }

        /// <summary>
        /// Does nothing for a locked slot. An occupied slot is emptied, and any other soldier slot
        /// whose view point shows no fighter is also dropped from the Form, so model and view match
        /// before both are refreshed. An empty slot opens the soldier picker with the view's
        /// FormInfo, the slot's indices, its item id and its number.
        /// </summary>
        public void OpenSoldierSelectPanel(FormPointViewData vd) {
            if (vd.Opened) {
                AudioService.Ins.PlayAudio(SGAudioType.EFFECT_UI_CLICK_202);
                if (vd.HasFighter) {
                    RemoveFighter((FormIndex)vd.FighterIndex);
                    CommonExtensions.GetValues<FormIndex>()
                        .Stream()
                        .Filter(i => i != FormIndex.INDEX_GEN)
                        .Filter(i => i != (FormIndex)vd.FighterIndex)
                        .Filter(i => CurrFormViewData.GetPoint(i).HasFighter == false)
                        .ForEach(delegate(FormIndex i) { RemoveFighter(i); });
                    CurrTroopFormVD.UpdateFormInfo(CurrTarget, CurrForm, mFormService.Points);
                    UpdateFigtherInfo(CurrForm);
                }
                else {
                    ViewFacade.OpenTroopSoldierSelect(
                        CurrFormViewData.ViewDataToInfo(),
                        (FormIndex)vd.FighterIndex,
                        (FormIndex)vd.PosIndex,
                        (int)vd.FighterItemID,
                        (int)vd.Number);
                }
            }
        }

        /// <summary>
        /// Skips indices that hold no fighter, so callers can pass any FormIndex.
        /// </summary>
        private void RemoveFighter(FormIndex index) {
            if (CurrForm.HasFighter(index)) {
                CurrForm.RemoveFighter(index);
            }
        }
        
        public void SetForm() {
            FormInfo info = CurrFormViewData.ViewDataToInfo();
            mFormService.Embattle(info);
        }

        /// <summary>
        /// On a drop, swaps the position indices of the two fighters' points: the point of
        /// exchangedVD's fighter takes dragVD's position, and the point of dragVD's fighter takes
        /// exchangedVD's. Other event names are ignored, and the Form model is not touched.
        /// </summary>
        public void OnMoveForm(string eventName, FormPointViewData exchangedVD, FormPointViewData dragVD) {
            if (eventName == "OnDrop") {
                FormIndex dragIndex = exchangedVD.PosIndex.Value;
                FormIndex exchangedIndex = dragVD.PosIndex.Value;
                var p1 = exchangedVD.FighterIndex;
                var p2 = dragVD.FighterIndex;
                CurrFormViewData.GetPoint((FormIndex)p1).PosIndex.Value = exchangedIndex;
                CurrFormViewData.GetPoint((FormIndex)p2).PosIndex.Value = dragIndex;
            }
        }

        public void OpenEquipView() {
            ViewFacade.OpenEquip(mES.GetArmStoreIndex());
        }

        /// <summary>
        /// Both auto-fill variants rank generals by SinglePower, and this one also ranks soldier
        /// types by SinglePower.
        /// </summary>
        public virtual void SetMaxPowerForm() {
            SetMaxForm(
                i => (int) i.SinglePower,
                i => (int) i.SinglePower);
        }

        /// <summary>
        /// Ranks soldier types by DeadWeight per unit instead of power.
        /// </summary>
        public virtual void SetMaxDeadWeightForm() {
            SetMaxForm(
                i => (int) i.SinglePower,
                i => i.DeadWeight);
        }
        
        private void SetMaxForm(Func<General, int> generalGetter, Func<Soldier, int> soldierGetter) {
            // ToList forces the Peek to run for every FormIndex, the general slot included, so the
            // Form and its view are emptied first. The list keeps only open soldier slots, in enum
            // order.
            IList<FormIndex> forms =
                CommonExtensions.GetValues<FormIndex>()
                    .Stream()
                    .Peek((i) => {
                        if (CurrForm.HasFighter(i)) {
                            CurrForm.RemoveFighter(i);
                            CurrFormViewData.GetPoint(i).ClearFighter();
                        }
                    })
                    .Filter((i) => i != FormIndex.INDEX_GEN)
                    .Filter((i) => CurrFormViewData.GetPoint(i).Opened == true)
                    .ToList();
            // Picks the general with the highest generalGetter value among those not busy in a
            // quest task. If there is none, the general slot stays empty.
            Optional<General> generalOpt =
                mGeneralService.GetGenerals()
                    .Filter(i => !mWorldService.GeneralIsInQuestTask(i.ItemID))
                    .Max((a, b) => generalGetter(a) - generalGetter(b));
            if (generalOpt.HasValue) {
                FormFighter fighter = new FormFighter(generalOpt.Value, mFormService.GetPoint(FormIndex.INDEX_GEN));
                CurrForm.AddFighter(fighter);
            }
            int maxNum = CurrForm.GetMaxTroopsNum();
            Stream<Soldier> soldiers = mBarracksService.GetOwnSoldiers();
            // Remaining count per soldier type. Each filled slot subtracts what it took, so later
            // slots rank types by what is left.
            var soldierNumDic = soldiers.ToDic(i => i.ItemID, i => i.Number);
            forms.Stream()
                .MatchAll((i) => {
                    Optional<Soldier> soldierOpt =
                        soldiers.Filter(s => soldierNumDic.Get(s.ItemID) > 0).Max((a, b) => {
                            int numA = (int) Mathf.Min(soldierNumDic.Get(a.ItemID), maxNum);
                            int numB = (int) Mathf.Min(soldierNumDic.Get(b.ItemID), maxNum);
                            int totalA = soldierGetter(a) * numA;
                            int totalB = soldierGetter(b) * numB;
                            return totalA - totalB;
                        });
                    if (soldierOpt.HasValue) {
                        long soldierNum = soldierNumDic.Get(soldierOpt.Value.ItemID);
                        int soldierMaxNum = (int)Mathf.Min(soldierNum, maxNum);
                        var fighter = new FormFighter(soldierOpt.Value, mFormService.GetPoint(i));
                        fighter.Inner.UpdateNum(soldierMaxNum);
                        CurrForm.AddFighter(fighter);
                        soldierNumDic[soldierOpt.Value.ItemID] = soldierNum - soldierMaxNum;
                    }
                    else {
                        // No type has stock left, so this slot stays empty and the predicate
                        // reports false.
                        return false;
                    }
                    return true;
                });
        }

        /// <summary>
        /// Rebuilds every slot's view from form and sums power and dead weight. Power starts at the
        /// shown general's SinglePower, or at 0 when no general is shown.
        /// </summary>
        public void UpdateFigtherInfo(Form form) {
            long power = 0;
            if (form.HasFighter(FormIndex.INDEX_GEN)) {
                FormPointViewData point = CurrFormViewData.GetPoint(FormIndex.INDEX_GEN);
                point.ClearFighter();
                if (point.Opened == true) {
                    General general = mGeneralService.GetGeneral(form.GetFighter(FormIndex.INDEX_GEN).ItemID);
                    if (CurrForm.FormType == FormType.ARENA) {
                        power = UpdateAndGetGeneralPower(form, point, general);
                    }
                    else {
                        // Outside arena forms, a general who is busy in a quest task or unemployed
                        // is dropped from the form, and the form info is rebuilt instead of the
                        // general being shown.
                        if (!mWorldService.GeneralIsInQuestTask(general.ItemID) && !general.Unemployed) {
                            power = UpdateAndGetGeneralPower(form, point, general);
                        }
                        else {
                            form.RemoveFighter(FormIndex.INDEX_GEN);
                            CurrTroopFormVD.UpdateFormInfo(CurrTarget, form, mFormService.Points);
                        }
                    }
                }
            }

            long totalDW = 0;
            // Free stock per soldier type, filled lazily from the barracks, so slots sharing a
            // type split one stock.
            var totoalNumDic = new Dictionary<int, long>();
            CommonExtensions.GetValues<FormIndex>()
                .Stream()
                .Filter(i => form.HasFighter(i))
                .Filter(i => form.GetFighter(i).Type != FighterType.PL_GENERAL)
                .Peek(i => {
                    FormFighter fighter = form.GetFighter(i);
                    if (totoalNumDic.ContainsKey(fighter.ItemID) == false) {
                        totoalNumDic[fighter.ItemID] = mBarracksService.GetSoldier(fighter.ItemID).Number;
                    }
                    long totalNum = totoalNumDic[fighter.ItemID];
                    FormPointViewData point = CurrFormViewData.GetPoint(i);
                    // The shown number is the smallest of the troop cap, the fighter's number for
                    // this form type and the stock still free. Example: with stock 150 and cap
                    // 100, two slots each asking for 100 show 100 and then 50.
                    long fighterNum = Math.Min(CurrForm.GetMaxTroopsNum(),
                        Math.Min(fighter.GetNumber(form.FormType), totalNum));
                    point.UpdateFighter(fighter, (int)fighterNum);
                    totoalNumDic[fighter.ItemID] = Math.Max(totalNum - fighterNum, 0);
                })
                .ForEach(i => {
                    FormFighter fighter = form.GetFighter(i);
                    var num = CurrFormViewData.GetPoint(i).Number;
                    // The totals use the displayed number set by the Peek above, not the fighter's
                    // own number.
                    totalDW += mBarracksService.GetSoldier(fighter.ItemID).GetFinalCapacity(CapacityType.DEAD_WEIGHT) *
                               (int)num;
                    power += fighter.SinglePower * (int)num;
                });
            CurrTroopFormVD.DeadWeightDesc.Value = CommonExtensions.GetLan("TROOP_DEAD_WEIGHT_DESC").Formatx(CommonExtensions.Format_resource(totalDW));
            CurrTroopFormVD.Form.UpdateForm(form);
            CurrTroopFormVD.UpdateSoldierNum();
            CurrTroopFormVD.PowerDesc.Value = CommonExtensions.GetLan("TROOP_POWER_DESC").Formatx(CommonExtensions.Format_resource(power));
        }

        /// <summary>
        /// Syncs the general fighter's star and sets its count to 1. It then shows the general in
        /// the slot with a level prefix and a name colored by quality, and returns its SinglePower
        /// as the starting power.
        /// </summary>
        private long UpdateAndGetGeneralPower(Form form, FormPointViewData point, General general) {
            FormFighter fighter = form.GetFighter(FormIndex.INDEX_GEN);
            fighter.Inner.UpdateStar(general.Star);
            fighter.Inner.UpdateNum(1);
            point.UpdateFighter(fighter, 1);
            point.Name.Value
                = CommonExtensions.FormatLevel(general.Level) + " "
                  + CommonExtensions.FormatColor(general.Name, Qualitys.GetColor(general.Quality));
            return fighter.SinglePower;
        }
    }
}
