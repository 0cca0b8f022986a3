/*
 * Shows the raid quest tasks aimed at one capital, which the player picks by tab. SelectTab turns
 * the tab index into the capital's item ID through a localized alias. If the player's legion holds
 * that capital, it asks the world service for the raided list, and the reply comes back through
 * onGetCAttackedListSucc. The success handler is registered on load and removed on unload. While
 * the view is active, a job redraws the list every second from the world service's passive raid
 * tasks.
 */
using System;
using System.Collections.Generic;
using Assets.Src.Core.Common;
using Assets.Src.Core.Framework;
using Assets.Src.SG.M.MWorld.Domain;
using Assets.Src.SG.Server.Enum;
using Assets.Src.SG.System;
using FF.Event;
using FF.IOC.Injection;
using FF.Worker;

namespace Assets.Src.SG.M.MWorld.View.Capital
{
    class CapitalAttackedPresenter : Presenter
    {
        [Inject]
        CapitalAttackedViewData mViewData;
        [Inject]
        ItemService mItemService;
        [Inject]
        WorldService mWorldService;
        [Inject]
        MLegion.LegionService mLegionService;
        [Inject]
        WorldEventGroup mWEG;

        /// <summary>
        /// Last tab passed to SelectTab; GotoStation reopens the capital view on this same tab.
        /// </summary>
        int mSelectIndex;
        /// <summary>
        /// Created in OnViewActivated and cancelled and cleared in OnViewDeactivate.
        /// </summary>
        Job mUpdateAttackedJob;
        /// <summary>
        /// Number of rows to show; it starts at the configured step and grows by one step on each
        /// ShowMore.
        /// </summary>
        int mShowItemNum;
        /// <summary>
        /// Item ID of the capital for the current tab; a tab index outside 0 to 3 leaves the
        /// previous value in place.
        /// </summary>
        int mCapitalItemID;

        public CapitalAttackedPresenter()
        {
        }

        public override void OnViewLoad(object[] args)
        {
            mShowItemNum = (int)Local.Ins["WORLD_CAPITAL_STATION_ITEM_NUM"];
            // Registered on load rather than on activation, so replies that arrive while the view
            // is deactivated are still handled.
            mWEG.onGetCAttackedListSucc.AddHandler(GetCAttackedListSucc);
        }

        public override void OnViewUnload()
        {
            mWEG.onGetCAttackedListSucc.RemoveHandler(GetCAttackedListSucc);
        }

        public override void OnViewLoaded(object[] args)
        {
            // args[0] must be a boxed int tab index, because it is cast directly.
            SelectTab((int)args[0]);
        }

        public override void OnViewActivated()
        {
            // Polling keeps the remaining-time order and the rows current while the view is
            // visible.
            mUpdateAttackedJob = CheckAttackedList().RunAsJob();
        }

        public override void OnViewDeactivate()
        {
            mUpdateAttackedJob.Cancel();
            mUpdateAttackedJob = null;
        }

        /// <summary>
        /// Loops forever and stops only when OnViewDeactivate cancels the job.
        /// </summary>
        IEnumerator<Yieldable> CheckAttackedList()
        {
            while (true)
            {
                UpdateAttackedList();
                yield return Jobs.WaitSecond(1);
            }
        }

        /// <summary>
        /// Runs on each server reply and redraws the list. It shows the un-attacked text when no
        /// raid task, for any capital, is in the goto state.
        /// </summary>
        void GetCAttackedListSucc()
        {
            UpdateAttackedList();
            mViewData.UnHoldDesc.Value = string.Empty;
            if (mWorldService.GetPassiveQTs(QuestType.CAPITAL_RAID).Filter(i => i.IsGoto).Count() <= 0)
            {
                mViewData.UnHoldDesc.Value = "WORLD_CAPITAL_UN_ATTACKED_DESC".GetLan();
            }
        }

        void UpdateAttackedList()
        {
            // Compares the count of all raid tasks, unfiltered, against the row count to decide
            // whether the next button appears.
            mViewData.ShowNextBtn.Value = mWorldService.GetPassiveQTs(QuestType.CAPITAL_RAID).Count() > mShowItemNum;
            // Keeps goto-state tasks at the selected capital and sorts them by remaining time
            // ascending, so remaining times 30, 5 and 12 give the order 5, 12, 30. It then keeps
            // only the first mShowItemNum tasks.
            IList<QuestTask> items = mWorldService.GetPassiveQTs(QuestType.CAPITAL_RAID).
            Filter(i => i.IsGoto && (i.Place as CapitalPlace).Model.ItemID == mCapitalItemID).
            Sort((a, b) => (int)a.TimeTrigger.CurrRemain - (int)b.TimeTrigger.CurrRemain).Limit(mShowItemNum).ToList();
            // RefreshDataList pairs each task with a row view data and fills it through
            // UpdateAttedItem.
            mViewData.AttackedList.RefreshDataList(items, UpdateAttedItem);
        }

        void UpdateAttedItem(CapitalAttackedItemVD vd, QuestTask qt)
        {
            vd.UpdateData(qt);
        }

        public void SelectTab(int index)
        {
            mViewData.SelectTab(index);
            mSelectIndex = index;

            // The tab order here must match the tab order built in CapitalAttackedViewData.Init.
            if (index == 0)
            {
                mCapitalItemID = mItemService.AliasToItemID("WORLD_CAPITAL_ALIAS_LUOYANG".GetLan());
            }
            else if (index == 1)
            {
                mCapitalItemID = mItemService.AliasToItemID("WORLD_CAPITAL_ALIAS_XUCHANG".GetLan());
            }
            else if (index == 2)
            {
                mCapitalItemID = mItemService.AliasToItemID("WORLD_CAPITAL_ALIAS_CHENGDU".GetLan());
            }
            else if (index == 3)
            {
                mCapitalItemID = mItemService.AliasToItemID("WORLD_CAPITAL_ALIAS_JIANYE".GetLan());
            }

            // Cleared before the ownership check so the text from the previous tab does not
            // remain.
            mViewData.UnHoldDesc.Value = string.Empty;

            var legionID = mLegionService.Legion.ID;
            // Requests page 0 with the current row count only when one of the legion's homelands
            // is this capital; the list is redrawn when the reply arrives.
            if (mWorldService.GetLegionHomelands(legionID).MatchAny(i => i.CapitalModel.ItemID == mCapitalItemID))
            {
                mWorldService.GetCapitalRaided(mCapitalItemID, 0, mShowItemNum);
            }
            else
            {
                // When the capital is not held, the text is set and the list is drawn at once from
                // local data, without a server request.
                mViewData.UnHoldDesc.Value = "WORLD_CAPITAL_ATTACKED_UN_HOLD_DESC".GetLan();
                UpdateAttackedList();
            }

        }

        public void GotoStation()
        {
            // Closes this popup first, then opens the capital view on the tab the player last
            // selected.
            CloseView();
            ViewFacade.OpenCapital(mSelectIndex);
        }

        public void ShowMore()
        {
            // The page index is the new row count divided by the step, minus one. With a step of
            // 10, the first click raises the count from 10 to 20 and requests page 1.
            mShowItemNum += (int)Local.Ins["WORLD_CAPITAL_STATION_ITEM_NUM"];
            mWorldService.GetCapitalRaided(mCapitalItemID, mShowItemNum / ((int)Local.Ins["WORLD_CAPITAL_STATION_ITEM_NUM"]) - 1, mShowItemNum);
        }

    }
}
