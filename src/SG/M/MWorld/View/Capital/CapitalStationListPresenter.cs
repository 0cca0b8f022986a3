/*
 * Drives the popup that lists troops stationed at a capital. On load it asks WorldService for the
 * station list, and when WorldEventGroup reports success it fills StationList with one row per
 * QuestTask, at most mShowItemNum rows. While the view is active, a job rebuilds the rows every
 * second so countdowns stay current, except while the player is reordering. Row buttons call
 * StandBy, Station, ComeBack, OrderUp and OrderDown. AdjustOrder enters reorder mode, ConfirmOrder
 * sends the new order, and OrderCapitalStationSucc leaves that mode once the server accepts it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using FF.Common.Stream;
using FF.Event;
using FF.Event.Observable;
using FF.IOC.Injection;
using FF.Worker;
using Assets.Src.Core.Common;
using Assets.Src.Core.Framework;
using Assets.Src.SG.M.MCommon.ScrollView;
using Assets.Src.SG.M.MForm.Domain;
using Assets.Src.SG.M.MWorld.Domain;
using Assets.Src.SG.Server.DTO;
using Assets.Src.SG.System;

namespace Assets.Src.SG.M.MWorld.View.Capital
{
    class CapitalStationListPresenter : Presenter
    {
        [Inject(false)]
        CapitalStationListVD mViewData;
        [Inject(false)]
        WorldService mWorldService;
        [Inject(false)]
        WorldEventGroup mWEG;
        [Inject(false)]
        TimeTriggerEventGroup mTTEG;
        Assets.Src.SG.M.MWorld.Domain.Capital mCapital;
        CapitalPlace mCapitalPlace;
        /// <summary>
        /// Handle to the CheckStationList loop. It is created on activation and cancelled and
        /// cleared on deactivation, so it exists only while the view is active.
        /// </summary>
        Job updateStationJob;
        /// <summary>
        /// Running counter that UpdateStationItem uses to give each row its position. It is reset
        /// to 0 before every rebuild.
        /// </summary>
        int mStationIndex;
        /// <summary>
        /// Number of rows shown. It starts at the configured page size and grows by that size in
        /// ShowMore.
        /// </summary>
        int mShowItemNum;
        /// <summary>
        /// True while the player is reordering. It hides the per-row action buttons, shows the
        /// up/down buttons and pauses the periodic rebuild, so edited Index values are not
        /// overwritten.
        /// </summary>
        bool mClickAdject;

        public CapitalStationListPresenter() {}

        /// <summary>
        /// The success handler is attached before the list is requested so the reply is caught.
        /// args[0] must be the Capital and args[1] the CapitalPlace.
        /// </summary>
        public override void OnViewLoad(object[] args)
        {
            mShowItemNum = (int)Local.Ins["WORLD_CAPITAL_STATION_ITEM_NUM"];
            mWEG.onGetCSListSucc.AddHandler(OnGetStationListSucc);
            mCapital = (Assets.Src.SG.M.MWorld.Domain.Capital)args[0];
            mCapitalPlace = (CapitalPlace)args[1];
            mWorldService.GetCapitalStation(mCapital.ItemID);
            mViewData.ShowStationBtn.Value = true;
        }

        public override void OnViewUnload() { mWEG.onGetCSListSucc.RemoveHandler(OnGetStationListSucc); }

        /// <summary>
        /// The order-success handler is attached only while the view is active, so an order reply
        /// arriving while inactive shows no prompt.
        /// </summary>
        public override void OnViewActivated()
        {
            updateStationJob = CheckStationList().RunAsJob();
            mWEG.onOrderCapitalStationSucc.AddHandler(OrderCapitalStationSucc);
        }

        public override void OnViewDeactivate()
        {
            updateStationJob.Cancel();
            updateStationJob = null;
            mWEG.onOrderCapitalStationSucc.RemoveHandler(OrderCapitalStationSucc);
        }

        /// <summary>
        /// Leaves reorder mode after the server accepts a new order and restores the normal
        /// buttons.
        /// </summary>
        private void OrderCapitalStationSucc()
        {
            ViewFacade.OpenPrompt("WORLD_ORDER_CAPITAL_STATION_SUCC_TIP".GetLan());
            mViewData.ShowAdjustOrderBtn.Value = mWorldService.CanAdject();
            mViewData.ShowStationBtn.Value = true;
            mViewData.ShowConfirmBtn.Value = false;
            mClickAdject = false;
        }

        void OnGetStationListSucc()
        {
            // Example: with 12 tasks and 10 rows shown, the Next button is shown.
            mViewData.ShowNextBtn.Value = mWorldService.GetCapitalStationQTs().Count() > mShowItemNum;
            mViewData.ShowAdjustOrderBtn.Value = mWorldService.CanAdject();
            UpdateStationList();
        }

        void UpdateStationList()
        {
            mStationIndex = 0;
            mViewData.StationList.RefreshDataList(mWorldService.GetCapitalStationQTs().Limit(mShowItemNum).ToList(), UpdateStationItem);
        }

        /// <summary>
        /// Called once per task, in list order, by RefreshDataList.
        /// </summary>
        void UpdateStationItem(CapitalStationItemVD vd, QuestTask qt)
        {
            // Index starts as the list position. OrderUp and OrderDown swap these values, and
            // ConfirmOrder sorts by them.
            vd.Index.Value = mStationIndex;
            vd.QT.Value = qt;
            vd.HeadIconName.Value = qt.TroopThumb.Head.ToString();
            vd.Name.Value = "WORLD_CAPITAL_ITEM_NAME".GetLan().Formatx(qt.TroopThumb.Name, qt.TroopThumb.Level);
            vd.Power.Value = "WORLD_CAPITAL_ITEM_POWER".GetLan().Formatx(qt.TroopThumb.Power.Format_resource());
            // A moving task shows its TimeTrigger's remaining time, a stationed one a stationed
            // label, and any other a stand-by label.
            if (qt.IsGoto) {
                vd.State.Value = "WORLD_STATIONING_TIME_DESC".GetLan().Formatx(qt.TimeTrigger.CurrRemain.FormatTimeSpan(false, "d", "h", "m", "s"));
            } else if (qt.IsStation) {
                vd.State.Value = "WORLD_STATIONING_DESC".GetLan();
            } else {
                vd.State.Value = "WORLD_STATION_STAND_BY_DESC".GetLan();
            }

            // In reorder mode all three action buttons hide. Outside it, and only if CanAdject,
            // Station shows for tasks not stationed and StandBy only where Station is hidden, so
            // at most one of the two shows.
            vd.ShowComeBackBtn.Value = !qt.IsGoto && mWorldService.CanAdject() && !mClickAdject;
            vd.ShowStationBtn.Value = mWorldService.CanAdject() && !qt.IsStation && !mClickAdject;
            vd.ShowStandByBtn.Value = mWorldService.CanAdject() && !vd.ShowStationBtn && !mClickAdject;
            vd.ShowUpBtn.Value = vd.ShowDownBtn.Value = mClickAdject;
            mStationIndex++;
        }

        IEnumerator<Yieldable> CheckStationList()
        {
            // Runs until the job is cancelled in OnViewDeactivate. While reordering it only waits.
            while (true) {
                if (mClickAdject) {
                    yield return Jobs.WaitSecond(1);
                    continue;
                }
                UpdateStationList();
                yield return Jobs.WaitSecond(1);
            }
        }

        public void StandBy(QuestTask qt)
        {
            SetStation(qt, true);
        }

        public void Station(QuestTask qt)
        {
            SetStation(qt, false);
        }

        /// <summary>
        /// Flips the row's buttons at once, without waiting for the server, then sends the setting.
        /// StandBy passes true, so the row then offers Station and the server receives false;
        /// Station does the reverse.
        /// </summary>
        void SetStation(QuestTask qt, bool station)
        {
            // A row is matched by its PlayerID and ID pair.
            CapitalStationItemVD vd = mViewData.StationList.DataList.Stream().Filter(i => i.QT.Value.PlayerID == qt.PlayerID && i.QT.Value.ID == qt.ID).GetFirst().Value;
            vd.ShowStationBtn.Value = mWorldService.CanAdject() ? station : false;
            vd.ShowStandByBtn.Value = mWorldService.CanAdject() && !vd.ShowStationBtn;
            mWorldService.UpdateCapitalStation(mCapital.ItemID, qt.PlayerID, qt.ID, !station);
        }

        /// <summary>
        /// The recall request is sent only if the player accepts the confirmation box.
        /// </summary>
        public void ComeBack(QuestTask qt)
        {
            Action act = delegate {
                mWorldService.RejectCapitalStation(mCapital.ItemID, qt.PlayerID, qt.ID);
            };
            string message = "WORLD_CAPITAL_STATION_COME_BACK_TIP".GetLan().Formatx(qt.TroopThumb.Name);
            ViewFacade.OpenNormalConfirmBox(message, act, null, true, ConfirmBoxNotPromptType.EMPTY);
        }

        /// <summary>
        /// Closes this popup and opens the troop screen aimed at the capital place from the
        /// player's position. The description uses the place name, column and row.
        /// </summary>
        public void CapitalStation()
        {
            CloseView();
            ViewFacade.OpenTroop(TroopTarget.CreateTroopTargetForCapitalStation(mCapitalPlace, mWorldService.MyPosition, "TROOP_ATTACK_TARGET_DESC".GetLan().Formatx(mCapitalPlace.Name, mCapitalPlace.Position.Col, mCapitalPlace.Position.Row)));
        }

        /// <summary>
        /// Reordering starts only when there is at least one task; otherwise a prompt explains why
        /// it cannot start.
        /// </summary>
        public void AdjustOrder()
        {
            if (mWorldService.GetCapitalStationQTs().Count() > 0) {
                mViewData.ShowAdjustOrderBtn.Value = false;
                mViewData.ShowStationBtn.Value = false;
                mViewData.ShowConfirmBtn.Value = true;
                mClickAdject = true;
                // The rebuild gives rows their up/down buttons and resets each Index to list
                // order.
                UpdateStationList();
            } else {
                ViewFacade.OpenPrompt("WORLD_CAPITAL_STATION_NO_ADJUSTORDER".GetLan());
            }
        }

        /// <summary>
        /// Settings are built in Index order, so the server gets rows in the order the player
        /// arranged them. Each row keeps its current IsStation.
        /// </summary>
        public void ConfirmOrder()
        {
            StationSettingListDTO dto = new StationSettingListDTO();
            dto.settings = new List<StationSettingDTO>();
            mViewData.StationList.DataList.Stream().Sort((CapitalStationItemVD a, CapitalStationItemVD b) => { return a.Index - b.Index; }).ForEach(delegate(CapitalStationItemVD i) {
                StationSettingDTO setting = new StationSettingDTO();
                setting.playerID = i.QT.Value.PlayerID;
                setting.id = i.QT.Value.ID;
                setting.station = i.QT.Value.IsStation;
                dto.settings.Add(setting);
            });
            mWorldService.OrderCapitalStation(mCapital.ItemID, dto);
        }

        /// <summary>
        /// Swaps Index with the row just above. For example, a row at 3 becomes 2 and the row at 2
        /// becomes 3. Only Index values change; the list itself is not reordered.
        /// </summary>
        public void OrderUp(QuestTask qt)
        {
            Stream<CapitalStationItemVD> s = mViewData.StationList.DataList.Stream();
            CapitalStationItemVD moveUpVD = s.Filter(i => i.QT.Value.PlayerID == qt.PlayerID && i.QT.Value.ID == qt.ID).GetFirst().Value;
            CapitalStationItemVD itemDown = s.Filter(i => i.Index == moveUpVD.Index - 1).GetFirst().Value;
            if (moveUpVD.Index > 0) {
                itemDown.Index.Value = moveUpVD.Index;
                moveUpVD.Index.Value = itemDown.Index - 1;
            }
        }

        /// <summary>
        /// Mirror of OrderUp. A row at 3 becomes 4 and the row at 4 becomes 3; the last row is not
        /// moved.
        /// </summary>
        public void OrderDown(QuestTask qt)
        {
            Stream<CapitalStationItemVD> s = mViewData.StationList.DataList.Stream();
            CapitalStationItemVD moveDownVD = s.Filter(i => i.QT.Value.PlayerID == qt.PlayerID && i.QT.Value.ID == qt.ID).GetFirst().Value;
            CapitalStationItemVD itemUp = s.Filter(i => i.Index == moveDownVD.Index + 1).GetFirst().Value;
            if (moveDownVD.Index < s.Count() - 1) {
                moveDownVD.Index.Value = itemUp.Index;
                itemUp.Index.Value = moveDownVD.Index - 1;
            }
        }

        /// <summary>
        /// Adds one page. For example, with a page size of 10, the first call shows 20 rows.
        /// </summary>
        public void ShowMore()
        {
            mShowItemNum += (int)Local.Ins["WORLD_CAPITAL_STATION_ITEM_NUM"];
            UpdateStationList();
        }
    }
}
