/*
 * Drives the dialog that picks a fighter and a count for one formation slot. OnViewLoad reads the
 * form, slot index, position index, preselected fighter id and preselected count from its
 * arguments. It lists generals not busy in a quest task for the general slot, or owned soldiers
 * for any other slot. UpdateFighter gives each item the count still available after other
 * positions' use, and items with none left are removed once the list is built. While the view is
 * active, a self-rescheduling job polls the slider every 0.1 seconds to refresh the count text.
 * SureSelect and OutFormPoint close the view and fire a troop event carrying a FormFighter built
 * from the selected item and slider value.
 */
using System.Collections;
using System.Collections.Generic;

using Assets.Src.Core.Framework;
using FF.IOC.Injection;
using FF.Event;
using FF.Event.Observable;
using Assets.Src.SG.M.MBarracks.Domain;
using Assets.Src.SG.M.MFighter.Domain;
using Assets.Src.SG.M.MBarracks;
using Assets.Src.SG.M.MForm;
using Assets.Src.SG.Server.Enum;
using Assets.Src.SG.M.MForm.Domain;
using Assets.Src.SG.M.MGeneral;
using Assets.Src.SG.M.MGeneral.Domain;
using Assets.Src.SG.M.MWorld;
using Assets.Src.SG.M.MProduction;

namespace Assets.Src.SG.M.MTroop.View
{
    class TroopFighterSelectPresenter : Presenter
    {
        
        [Inject(false)]
        BarracksService mBarracksService;
        [Inject(false)]
        TroopSoldierSelectVD mViewData;
        [Inject(false)]
        TroopEventGroup mTEG;
        [Inject(false)]
        FormService mFormService;
        [Inject(false)]
        GeneralService mGeneralService;
        [Inject(false)]
        WorldService mWorldService;
        FormInfo mFormInfo;
        FormIndex mFormIndex;
        FormIndex mPosIndex;
        /// <summary>
        /// Fighter item id and count already chosen for this position before the dialog opened.
        /// </summary>
        int mSelectFighterItemID;
        int mHasSelectNum;
        /// <summary>
        /// Last integer slider value rendered, so the description text is rebuilt only when it
        /// changes.
        /// </summary>
        int mLastValue;
        FF.Worker.Job job;
        TroopFighterSelectItemVD mCurrSelectVD;
        /// <summary>
        /// Filled by UpdateFighter with items that have nothing left to assign, and consumed by
        /// OnViewLoad.
        /// </summary>
        IList<TroopFighterSelectItemVD> mNotEnoughFighterList;

        public TroopFighterSelectPresenter() : base() { }

        public override void OnViewLoad(object[] args)
        {
            // Recreated on each load so items from an earlier load are not removed again.
            mNotEnoughFighterList = new List<TroopFighterSelectItemVD>();
            mFormInfo = (FormInfo)args[0];
            mFormIndex = (FormIndex)args[1];
            mPosIndex = (FormIndex)args[2];
            mSelectFighterItemID = (int)args[3];
            mHasSelectNum = (int)args[4];
            mViewData.ShowSoldier.Value = mFormIndex != FormIndex.INDEX_GEN;
            IList<Fighter> fighters = new List<Fighter>();
            if (mFormIndex == FormIndex.INDEX_GEN) {
                fighters = mGeneralService.GetGenerals()
                    .Filter(i => !mWorldService.GeneralIsInQuestTask(i.ItemID))
                    .Map(i => (Fighter) i)
                    .ToList();
            }else{
                fighters = mBarracksService.GetOwnSoldiers().Map(i => (Fighter) i).ToList();
            }
            mViewData.UpdateFightList(fighters, UpdateFighter);

            // Removal happens only after the whole list is built, because UpdateFighter fills this
            // list while UpdateFightList runs.
            mNotEnoughFighterList.Stream().ForEach(i => mViewData.RemoveFighter((int)i.ItemID));
            // With no count preselected, the first remaining entry is auto-selected so the slider
            // starts populated.
            if (mHasSelectNum <= 0 && mViewData.FighterList.DataList.Count > 0) {
                var soldierVd = mViewData.FighterList.DataList[0];
                SelectSoldier(soldierVd);
            }
        }

        public override void OnViewExit()
        {
            mCurrSelectVD = null;
        }
        

        private void UpdateFighter(TroopFighterSelectItemVD vd, Fighter fighter)
        {

            // Sums this fighter's numbers placed at other positions, excluding the current one, so
            // its own allocation here counts as available. For example, with Number 500 and 200
            // used elsewhere, 300 remain.
            int hasSelectNum = 0;
            mFormInfo.FighterInfos.Stream()
                .Filter(i => i.ItemID == fighter.ItemID)
                .Filter(i => i.Index != mPosIndex)
                .ForEach(i => hasSelectNum += i.Number);

            vd.UpdateFighter(fighter);
            int remainNum = (int)fighter.Number - hasSelectNum;
            vd.CurrSelectNum.Value = vd.RemainFighterNum.Value = remainNum;
            vd.RemainFighterNumText.Value = remainNum.ToString();
            if (remainNum <= 0) mNotEnoughFighterList.Add(vd);

            // For the previously chosen fighter, the slider starts at the earlier count rather
            // than the full remainder.
            if (fighter.ItemID == mSelectFighterItemID)
            {
                vd.CurrSelectNum.Value = mHasSelectNum;
                SelectSoldier(vd);
            }

        }


        public override void OnViewActivated()
        {
            // Polling starts on activation, and OnViewDeactivate cancels it.
            job = UpdateSlider().RunAsJob();
        }

        public override void OnViewDeactivate()
        {
            // Each run of UpdateSlider replaces job, so this cancels the latest pending run.
            job.Cancel();
            job = null;
        }

        IEnumerator<FF.Worker.Yieldable> UpdateSlider()
        {
            var currValue = (int)mViewData.SliderViewData.CurrValue;
            if (mLastValue != currValue) {
                mLastValue = currValue;
                mViewData.SelectNumDesc.Value = ("TROOP_SELECT_NUM_DESC".GetLan().Formatx(currValue));
            }
            yield return FF.Worker.Jobs.WaitSecond(0.1f);
            // Reschedules itself after the wait, which keeps the loop going until deactivation
            // cancels it.
            job = UpdateSlider().RunAsJob();
        }

        public void SelectSoldier(TroopFighterSelectItemVD vd)
        {
            // True when nothing is selected or a different item is tapped. Tapping the selected
            // item again only stores the reference, leaving the slider as the user set it.
            if (mCurrSelectVD != null && mCurrSelectVD.ItemID != vd.ItemID || mCurrSelectVD == null) {
                // The start value and maximum are both capped at MaxTroopNum. For example, with
                // cap 1000, 1500 remaining and 300 current, the slider reads 300 of 1000.
                var value = global::System.Math.Min(mFormInfo.MaxTroopNum, (int)vd.CurrSelectNum);
                var max = global::System.Math.Min(mFormInfo.MaxTroopNum, (int)vd.RemainFighterNum);
                vd.HasSelect.Value = true;
                mViewData.SliderViewData.Update(value, max);
                mViewData.HasSelectSoldier.Value = true;
                // Clears the highlight on every other item, so one item stays highlighted.
                mViewData.FighterList.DataList.Stream()
                    .Filter(i => i.Fighter.Value.ItemID != vd.Fighter.Value.ItemID)
                    .ForEach(i => i.HasSelect.Value = false);
            }
            mCurrSelectVD = vd;
        }

        public void SureSelect()
        {
            // With no selection, nothing happens and the dialog stays open.
            if (mCurrSelectVD != null) {
                CloseView();
                mTEG.onSoldierSelectEnd.Trigger(CurrFighter);
            }
        }

        public void OutFormPoint()
        {
            if (mCurrSelectVD != null) {
                CloseView();
                mTEG.onOutFormPoint.Trigger(CurrFighter);
            }
        }


        /// <summary>
        /// Tapping a general's form point selects and confirms in one step.
        /// </summary>
        public void OnGeneralFormPoint(TroopFighterSelectItemVD vd)
        {
            SelectSoldier(vd);
            SureSelect();
        }

        public void CheckSkill(string desc)
        {
            ViewFacade.OpenDesc(desc);
        }


        /// <summary>
        /// Builds a new FormFighter on each read, using the point for mFormIndex and the current
        /// slider value. It is null when nothing is selected.
        /// </summary>
        FormFighter CurrFighter
        {
            get {
                if (mCurrSelectVD != null) {
                    var formPoint = mFormService.GetPoint(mFormIndex);
                    var fighter = new FormFighter(mCurrSelectVD.Fighter.Value, formPoint);
                    fighter.Inner.UpdateNum((int) mViewData.SliderViewData.CurrValue);
                    return fighter;
                }
                return null;
            }
        }


    }
}
