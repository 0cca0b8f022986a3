/*
 * Runs the troop dialog. It keeps a cloned working formation for the current target and switches
 * among four tabs: target formation, executing tasks, soldier repair and template formation. It
 * also turns button presses into service calls. OnViewInit and OnViewReset read the TroopTarget
 * from args[0] and clone its form, and OnViewEnter picks the tab from args[1]. While the view is
 * active it listens for soldier selection, embattle success, repair success and new quest tasks,
 * and a job refreshes the task tab once a second; deactivation removes those handlers and cancels
 * the job.
 */
namespace Assets.Src.SG.M.MTroop.View {
    using Assets.Src.Core.Common;
    using Assets.Src.Core.Framework.Domain;
    using Assets.Src.SG.M.MBarracks;
    using Assets.Src.SG.M.MBarracks.Domain;
    using Assets.Src.SG.M.MBarracks.View;
    using Assets.Src.SG.M.MBattle;
    using Assets.Src.SG.M.MCampaign;
    using Assets.Src.SG.M.MCapitalWar;
    using Assets.Src.SG.M.MCapitalWar.Domain;
    using Assets.Src.SG.M.MCommon;
    using Assets.Src.SG.M.MCommon.Report.Domain;
    using Assets.Src.SG.M.MEscort;
    using Assets.Src.SG.M.MEscort.View;
    using Assets.Src.SG.M.MForm;
    using Assets.Src.SG.M.MForm.Domain;
    using Assets.Src.SG.M.MLegionCampaign;
    using Assets.Src.SG.M.MPlayer;
    using Assets.Src.SG.M.MProduction;
    using Assets.Src.SG.M.MResources.Domain;
    using Assets.Src.SG.M.MStagedActivity;
    using Assets.Src.SG.M.MStagedActivity.Domain;
    using Assets.Src.SG.M.MWorld;
    using Assets.Src.SG.M.MWorld.Domain;
    using Assets.Src.SG.Server.DTO;
    using Assets.Src.SG.Server.Enum;
    using Assets.Src.SG.System;
    using Assets.Src.SG.System.Domain;
    using FF.Event;
    using FF.IOC.Injection;
    using FF.Worker;
    using global::System;
    using global::System.Collections.Generic;
    using global::System.Linq;

    /// <summary>
    /// Hands the working form, the formation view data and the target to the base embattle
    /// presenter through the three overridden properties below.
    /// </summary>
    internal class TroopPresenter : BasicEmbattlePresenter {
        #region Injections
        [Inject(false)]
        private TroopViewData mViewData;
        [Inject(false)]
        private TroopEventGroup mTEG;
        [Inject(false)]
        private BarracksEventGroup mBaEG;
        [Inject(false)]
        private BattleEventGroup mBEG;
        [Inject(false)]
        private WorldEventGroup mWEG;
        [Inject(false)]
        private TimeTriggerEventGroup mTTEG;

        [Inject(false)]
        private FormService mFormService;
        [Inject(false)]
        private CampaignService mCampaignService;
        [Inject(false)]
        private BarracksService mBarracksService;
        [Inject(false)]
        private ItemService mItemService;
        [Inject(false)]
        private TroopService mTroopService;
        [Inject(false)]
        private WorldService mWorldService;
        [Inject(false)]
        private BattleService mBattleService;
        [Inject(false)]
        private LegionCampaignService mLCS;
        [Inject(false)]
        private EscortService mEscortService;
        [Inject(false)]
        private PlayerService mPlayerService;
        [Inject(false)]
        private CapitalWarService mCapitalWarService;
        [Inject(false)]
        private StagedActivityService mSAS;
        [Inject(false)]
        private FloatService mFS;
        #endregion
        /// <summary>
        /// Target passed in args[0]. Its FormType decides which form is cloned, which server call
        /// Challenge and Escort make, and whether mop-up is offered.
        /// </summary>
        private TroopTarget mTroopTarget;
        /// <summary>
        /// Clone of the service's form for the active tab's FormType. Soldier edits change only
        /// this copy. It is replaced by a fresh clone after an embattle success, or when a tab
        /// needs a different FormType.
        /// </summary>
        private Form mForm;
        /// <summary>
        /// Current tab: 0 target formation, 1 executing tasks, 2 repair, 3 template formation.
        /// SelectTab sets it only after its updates, so during those updates it still holds the
        /// previous tab.
        /// </summary>
        private int mSelectIndex;
        /// <summary>
        /// Formation view data captured once in OnViewInit. Challenge, MopUp, Escort and UseForm
        /// build their FormInfo from it, not from mForm.
        /// </summary>
        private FormViewData mFormViewData;
        private int mFigtherItemID;
        /// <summary>
        /// Only non-null between OnViewActivated and OnViewDeactivate.
        /// </summary>
        private Job updateExecuteTaskJob;
        /// <summary>
        /// Set while Challenge runs, so that a second press during an awaited server call returns
        /// at once.
        /// </summary>
        private bool mChallengeLock;

        protected override Form CurrForm {
            get { return this.mForm; }
        }

        protected override TroopFormViewData CurrTroopFormVD {
            get { return this.mViewData.TroopSet.TroopForm; }
        }

        protected override TroopTarget CurrTroopTarget {
            get { return this.mTroopTarget; }
        }

        /// <summary>
        /// Besides the shared init, this copies each service point's AtkPos into the matching point
        /// view data. Reset skips this step.
        /// </summary>
        public override void OnViewInit(object[] args) {
            this.OnViewInitOrReset(args);
            this.mFormViewData = mViewData.TroopSet.TroopForm.Form;
            foreach (var item in mFormService.Points) {
                this.mFormViewData.GetPoint(item.Index).PointPos.Value = item.AtkPos;
            }
        }

        public override void OnViewReset(object[] args) {
            this.OnViewInitOrReset(args);
        }

        /// <summary>
        /// Both init and reset require args[0] to be a TroopTarget. Cloning keeps edits from
        /// touching the form held by the service.
        /// </summary>
        private void OnViewInitOrReset(object[] args) {
            this.mTroopTarget = (TroopTarget)args[0];
            this.mForm = this.mFormService.GetForm(mTroopTarget.FormType).Clone();
        }

        /// <summary>
        /// Registered on load rather than on activation, so the view closes on battle start at any
        /// time between load and unload.
        /// </summary>
        public override void OnViewLoad(object[] args) {
            this.mBEG.onBattleStarted.AddHandler(this.OnBattleStartedHandler);
        }

        public override void OnViewUnload() {
            this.mBEG.onBattleStarted.RemoveHandler(this.OnBattleStartedHandler);
        }

        /// <summary>
        /// args[1] must be a boxed int tab index.
        /// </summary>
        public override void OnViewEnter(object[] args) {
            this.SelectTab(((int)args[1]));
        }

        public override void OnViewActivated() {
            this.mTEG.onSoldierSelectEnd.AddHandler(this.OnSoldierSelectEndHandler);
            this.mTEG.onEmbattledSucc.AddHandler(this.OnEmbattledSuccHandler);
            this.mBaEG.onRepairSoldierSucc.AddHandler(this.OnRepairSoldierSuccHandler);
            this.mWEG.onQTAdded.AddHandler(this.OnAddQTHandler);
            // Cancelled and cleared in OnViewDeactivate, so each activation starts exactly one
            // refresh job.
            this.updateExecuteTaskJob = this.UpdateExecuteTask().RunAsJob();
        }

        public override void OnViewDeactivate() {
            this.mTEG.onSoldierSelectEnd.RemoveHandler(this.OnSoldierSelectEndHandler);
            this.mTEG.onEmbattledSucc.RemoveHandler(this.OnEmbattledSuccHandler);
            this.mBaEG.onRepairSoldierSucc.RemoveHandler(this.OnRepairSoldierSuccHandler);
            this.mWEG.onQTAdded.RemoveHandler(this.OnAddQTHandler);
            this.updateExecuteTaskJob.Cancel();
            this.updateExecuteTaskJob = null;
        }

        /// <summary>
        /// After a successful embattle, point positions are reset and the working form is re-cloned
        /// from the service, so it matches what was saved. On tabs 1 and 2 only the positions are
        /// reset.
        /// </summary>
        private void OnEmbattledSuccHandler() {
            this.mFormViewData.ResetPosIndexs(this.mFormService.Points);
            if (mSelectIndex == 0) {
                mForm = this.mFormService.GetForm(mTroopTarget.FormType).Clone();
                this.UpdateTroopSetVD((Boolean)mTroopTarget.IsMopUp);
            } else if (mSelectIndex == 3) {
                mForm = this.mFormService.GetForm(FormType.TEMPLATE).Clone();
                this.UpdateTroopSetVD(false);
            }
        }

        /// <summary>
        /// Endless loop that ends only when the job is cancelled. On tabs other than 1 each tick
        /// just waits one second.
        /// </summary>
        IEnumerator<Yieldable> UpdateExecuteTask() {
            while (true) {
                if (mSelectIndex == 1) {
                    this.UpdateTroopExecuteTaskVD();
                }
                yield return Jobs.WaitSecond(1);
            }
        }

        /// <summary>
        /// A newly added quest task switches the view to the executing-tasks tab.
        /// </summary>
        private void OnAddQTHandler() {
            this.SelectTab(1);
        }

        /// <summary>
        /// Removes the fighter at the given index. An empty index is a no-op.
        /// </summary>
        private void OnOutFormPointHandler(FormFighter fighter) {
            if (mForm.HasFighter(fighter.Index)) {
                mForm.RemoveFighter(fighter.Index);
            }
        }

        /// <summary>
        /// Clears whatever already sits at the chosen index before adding, so each index holds at
        /// most one fighter. Then it redraws the formation tab with the target's mop-up flag.
        /// </summary>
        private void OnSoldierSelectEndHandler(FormFighter fighter) {
            if (this.mForm.HasFighter(fighter.Index)) {
                this.mForm.RemoveFighter(fighter);
            }
            this.mForm.AddFighter(fighter);
            this.UpdateTroopSetVD((Boolean)mTroopTarget.IsMopUp);
        }

        private void OnRepairSoldierSuccHandler() {
            this.UpdateTroopRepairVD();
        }

        private void OnBattleStartedHandler() {
            this.CloseView();
        }

        #region Update ViewData
        /// <summary>
        /// Tabs 0 and 3 re-clone only when the working form has the wrong FormType. For example,
        /// edit on tab 0, open tab 2 and come back: the edits stay. Open tab 3 instead and the form
        /// becomes a TEMPLATE clone, so returning to tab 0 re-clones the target form and the edits
        /// are lost. An index outside 0–3 only updates the tab selection and the button below.
        /// </summary>
        public void SelectTab(int index) {
            this.mViewData.SelectTab(index);
            if (index == 0) {
                if (mForm.FormType != mTroopTarget.FormType) {
                    mForm = this.mFormService.GetForm(mTroopTarget.FormType).Clone();
                }
                this.UpdateTroopSetVD(mTroopTarget.IsMopUp);
            }
            else if (index == 1) {
                this.UpdateTroopExecuteTaskVD();
            }
            else if (index == 2) {
                this.UpdateTroopRepairVD();
            }
            else if (index == 3) {
                if (mForm.FormType != FormType.TEMPLATE) {
                    mForm = this.mFormService.GetForm(FormType.TEMPLATE).Clone();
                }
                this.UpdateTroopSetVD(false);
            }
            this.mSelectIndex = index;
            // The max-power button is always shown for capital war. Otherwise it is shown only
            // when the troop-set data reports a battle, main-city or template form.
            var tsvd = mViewData.TroopSet;
            if (mTroopTarget.FormType == FormType.CAPITAL_WAR) {
                tsvd.ShowMaxPowerBtn.Value = true;
            }
            else {
                tsvd.ShowMaxPowerBtn.Value = tsvd.IsBattleForm || tsvd.IsMainCityForm || tsvd.IsTemplateForm;
            }
        }

        /// <summary>
        /// The join button appears only for capital-war targets. The unrepaired note fills the
        /// localized template with the unrepaired percentage for the target's troop job.
        /// </summary>
        private void UpdateTroopSetVD(bool mopUp) {
            mViewData.TroopSet.ShowJoinBtn.Value = mTroopTarget.FormType == FormType.CAPITAL_WAR;
            mViewData.TroopSet.UpdateTroopSetInfo(mTroopTarget, this.mForm, mFormService.Points, mopUp);

            mViewData.TroopSet.TroopForm.UnRepairDesc.Value = CommonExtensions.GetLan("TROOP_UN_REPAIR_DESC").Formatx(mTroopService.GetUnRepairPercentDesc(mTroopTarget.TroopsJob));
            this.UpdateFigtherInfo(mForm);
        }

        /// <summary>
        /// Rebuilds the list from the world's initiative quest tasks on each call, which is every
        /// second while tab 1 is open.
        /// </summary>
        private void UpdateTroopExecuteTaskVD() {
            var list = mWorldService.GetInitiativeQTs().ToList();
            this.mViewData.TroopExecuteTask.UpdateTaskList(list, this.UpdateTask);
        }

        private void UpdateTask(TroopExecuteTaskVD vd, QuestTask task) {
            vd.UpdateTask(task);
        }

        /// <summary>
        /// Each damaged soldier becomes a row filled by UpdateRepairItem. TroopRepairViewData then
        /// sums the row costs.
        /// </summary>
        private void UpdateTroopRepairVD() {
            this.mViewData.TroopRepair.UpdateTroopRepairList(mBarracksService.GetDamageSoldiers().ToList(), this.UpdateRepairItem);
        }

        /// <summary>
        /// Asks the item service what a SOLDIER_REPAIR action would demand for this soldier. The
        /// row reads its sycee and gold costs from that result.
        /// </summary>
        private void UpdateRepairItem(TroopRepairItemViewData vd, Soldier soldier) {
            ActionResult result = mItemService.TryToDoAction(LocalAction.SOLDIER_REPAIR, soldier);
            vd.UpdateRepairData(soldier, result);
        }
        #endregion

        #region Action Event
        /// <summary>
        /// Coroutine run as a job. It returns at once if a challenge is in progress or a battle is
        /// running. With no fighters it shows a prompt. For any FormType not matched below it just
        /// releases the lock.
        /// </summary>
        public IEnumerator<Yieldable> Challenge() {
            if (this.mChallengeLock || mBattleService.InBattle) {
                yield break;
            }
            this.mChallengeLock = true;
            // Built from the on-screen formation view data, not from mForm.
            FormInfo formInfo = FormUtils.ViewDataToInfo(this.mFormViewData);
            if (formInfo.HasFormFighter()) {
                if (mTroopTarget.FormType == FormType.BATTLE) {
                    if (mTroopTarget.IsLegCamp) {
                        // Legion campaign, capital war and escort calls take a DTO; the campaign
                        // and world calls take the FormInfo itself.
                        yield return this.mLCS.BattleLegionCampaign(this.mTroopTarget.ItemID, FormUtils.FormInfoToDTO(formInfo));
                    }
                    else {
                        yield return this.mCampaignService.Challenge(this.mTroopTarget.ItemID, formInfo);
                    }
                }
                else if (mTroopTarget.FormType == FormType.CAPITAL_WAR) {
                    // Not yielded, so Challenge releases the lock without waiting for the apply
                    // call.
                    this.mCapitalWarService.Apply(mTroopTarget.CapitalID, FormUtils.FormInfoToDTO(formInfo));
                }
                else if (mTroopTarget.FormType == FormType.JOBS) {

                    // Mine, city and capital-raid calls share this grid position, taken from the
                    // target place.
                    PositionDTO location = new PositionDTO();
                    location.col = this.mTroopTarget.Place.Position.Col;
                    location.row = this.mTroopTarget.Place.Position.Row;

                    if (this.mTroopTarget.Place.Type == PlaceType.MINE) {
                        yield return mWorldService.Mine( location, formInfo );
                    }
                    else if (this.mTroopTarget.Place.Type == PlaceType.CITY) {
                        // A CITY place may be a CityPlace or a TextPlace. Only a CityPlace can be
                        // stationed at; a TextPlace is always robbed.
                        if (this.mTroopTarget.Place is CityPlace) {
                            CityPlace city = (CityPlace)this.mTroopTarget.Place;
                            if (mTroopTarget.IsStation) {
                                yield return mWorldService.CityStation( city.ID, location, formInfo );
                            }
                            else {
                                yield return mWorldService.Rob( city.ID, location, formInfo );
                            }
                        } else if (this.mTroopTarget.Place is TextPlace) {
                            yield return mWorldService.Rob(((TextPlace)this.mTroopTarget.Place).ID, location, formInfo );
                        }
                    }
                    else if (this.mTroopTarget.Place.Type == PlaceType.CAPITAL) {
                        // Stationing uses the capital model's ItemID, while a raid uses the
                        // capital, legion and guard IDs carried in CapitalAttParams.
                        if (mTroopTarget.IsStation) {
                            CapitalPlace capital = (CapitalPlace)this.mTroopTarget.Place;
                            yield return mWorldService.CapitalStation(capital.Model.ItemID, formInfo);
                        }
                        else {
                            yield return mWorldService.RaidCapital(mTroopTarget.CapitalAttParams.CapitalID, mTroopTarget.CapitalAttParams.LegionID, mTroopTarget.CapitalAttParams.GuardID, formInfo);
                        }
                    }

                }
                else if (mTroopTarget.FormType == FormType.ESCORT_ROB) {
                    this.mEscortService.Rob(mTroopTarget.ID, FormUtils.FormInfoToDTO(formInfo));
                }
            }
            else {
                ViewFacade.OpenPrompt(CommonExtensions.GetLan("TROOP_FORM_UN_SET"));
            }
            this.mChallengeLock = false;
        }

        /// <summary>
        /// Only BATTLE targets flagged IsMopUp open the hang-up view. Any other target with
        /// fighters does nothing.
        /// </summary>
        public void MopUp() {
            FormInfo formInfo = FormUtils.ViewDataToInfo(this.mFormViewData);
            if (formInfo.HasFormFighter()) {
                if (mTroopTarget.FormType == FormType.BATTLE && mTroopTarget.IsMopUp) {
                    ViewFacade.OpenCampaignHangUp(mTroopTarget.ItemID, FormUtils.ViewDataToInfo(mViewData.TroopSet.TroopForm.Form));
                }
            }
            else {
                ViewFacade.OpenPrompt(CommonExtensions.GetLan("TROOP_FORM_UN_SET"));
            }
        }

        /// <summary>
        /// The max-power and dead-weight fills toggle the button: after a max-power fill it is
        /// hidden, after a dead-weight fill it is shown again.
        /// </summary>
        public override void SetMaxPowerForm() {
            base.SetMaxPowerForm();
            this.UpdateFigtherInfo(mForm);
            this.mViewData.TroopSet.ShowMaxPowerBtn.Value = false;
        }

        public override void SetMaxDeadWeightForm() {
            base.SetMaxDeadWeightForm();
            this.UpdateFigtherInfo(mForm);
            this.mViewData.TroopSet.ShowMaxPowerBtn.Value = true;
        }

        /// <summary>
        /// Overwrites the working form with the template's fighters. It walks every FormIndex value
        /// and copies only the occupied ones, so empty template slots stay empty. It also takes the
        /// template's supplier IDs, then pushes the result into the view data.
        /// </summary>
        public void UseForm() {
            Form templateForm = mFormService.GetForm(FormType.TEMPLATE);
            mForm.ClearFighters();
            mForm.SupplierIDs = templateForm.SupplierIDs;
            foreach (FormIndex idx in CommonExtensions.GetValues<FormIndex>()) {
                if (templateForm.HasFighter(idx)) {
                    mForm.AddFighter(templateForm.GetFighter(idx));
                }
            }
            mFormViewData.UpdateForm(mForm).UpdatePoints(mFormService.Points);
            this.UpdateFigtherInfo(mForm);
        }

        /// <summary>
        /// soldierIDs is one ID or a comma-separated list; the repair type is sent as its int
        /// value.
        /// </summary>
        public void SingleRepairSoldier(string soldierIDs, RepairSoldierType type) {
            this.mTroopService.RepairDamagedSolder(soldierIDs, (int)type);
        }

        /// <summary>
        /// Builds a string with a leading comma, then drops it. Soldiers 5 and 9 give ",5,9" and
        /// then "5,9". With no damaged soldiers nothing is sent.
        /// </summary>
        public void MoreRepairSoldiers(RepairSoldierType type) {
            string soldierIDs = string.Empty;
            this.mBarracksService.GetDamageSoldiers().ForEach(i => {
                soldierIDs = soldierIDs.Append(",").Append(i.ItemID);
            });
            if (soldierIDs != string.Empty) {
                soldierIDs = soldierIDs.Substring(1);
                this.SingleRepairSoldier(soldierIDs, type);
            }
        }

        public void OpenExecuteTaskInfo(QuestTask task) {
            ViewFacade.OpenTroopDetails(task);
        }

        /// <summary>
        /// A capital-war recall is refused with a floating tip unless the capital-war activity is
        /// in its APPLY state. Tasks still executing need a confirm box whose tip depends on the
        /// task type. Other tasks are recalled at once.
        /// </summary>
        public void ExecuteTaskComeBack(QuestTask task) {
            if (task.TaskType == QuestType.CAPITAL_WAR) {
                StagedActivity activity = this.mSAS.GetActivity(ActivityType.CAPITAL_WAR);
                if (activity.State != ActivityState.APPLY) {
                    this.mFS.Float(CommonExtensions.GetLan("TROOP_CAPITAL_WAR_TIPS_1"));
                    return;
                }
            }
            if (task.IsExecute) {
                String tips = CommonExtensions.GetLan("TROOP_EXECUTE_TASK_MINE_COME_BACK_TIP");
                if (task.TaskType == QuestType.CAPITAL_STATION) {
                    tips = CommonExtensions.GetLan("TROOP_EXECUTE_TASK_CAPITAL_COME_BACK_TIP");
                }
                else if (task.TaskType == QuestType.CITY_STATION) {
                    tips = CommonExtensions.GetLan("WORLD_STATION_COME_BACK_DESC");
                }
                else if (task.TaskType == QuestType.CAPITAL_WAR) {
                    tips = CommonExtensions.GetLan("TROOP_CAPITAL_WAR_TIPS");
                }
                Action action = () => {
                    if (task.TaskType == QuestType.CAPITAL_WAR) {
                        // Confirming a capital-war recall cancels the application whose capital
                        // model matches the task's capital place, rather than calling ComeBack.
                        CapitalWarInfo info = this.mCapitalWarService.CapitalInfos.Filter(i => i.CapitalModel.ItemID == (task.Place as CapitalPlace).Model.ItemID).GetFirst().Value;
                        this.mCapitalWarService.CancelApply(info.ItemID);
                    }
                    else {
                        mWorldService.ComeBack(task.ID);
                    }
                };
                ViewFacade.OpenNormalConfirmBox( tips, action );
            }
            else {
                mWorldService.ComeBack(task.ID);
            }
        }

        /// <summary>
        /// The confirm box shows the computed speed-up cost and the resource name. The server call
        /// runs only if the player confirms.
        /// </summary>
        public void MarchSpeedUp(QuestTask task) {
            Action action = () => {
                mWorldService.MarchSpeedUp(task.ID);
            };
            long cost = task.CountSpeedUpCost();
            String name = mItemService.GetItemModel<ResourcesModel>(task.Model.SpeedUpCostAlias).Name;
            ViewFacade.OpenNormalConfirmBox( CommonExtensions.GetLan("TROOP_EXECUTE_TASK_SPEED_UP_TIP").Formatx(cost, name), action );
        }

        /// <summary>
        /// ESCORT_ROB goes through Challenge, so it shares that lock and fighter check. Of the
        /// other escort types, only ESCORT_OTHERS closes the view after sending.
        /// </summary>
        public void Escort() {
            if (mTroopTarget.FormType == FormType.ESCORT_ROB) {
                this.Challenge().RunAsJob();
            }
            else {
                FormInfo formInfo = FormUtils.ViewDataToInfo(this.mFormViewData);
                if (formInfo.HasFormFighter()) {
                    if (mTroopTarget.FormType == FormType.ESCORT) {
                        this.mEscortService.EscortCar(mPlayerService.Player.PlayerID, FormUtils.FormInfoToDTO(formInfo));
                    }
                    else if (mTroopTarget.FormType == FormType.ESCORT_OTHERS) {
                        this.mEscortService.EscortSetHelp(
                            mTroopTarget.EscortHelpQualities.FormatToIntListDTO(),
                            FormUtils.FormInfoToDTO(formInfo));
                        this.CloseView();
                    }
                }
                else {
                    ViewFacade.OpenPrompt(CommonExtensions.GetLan("TROOP_FORM_UN_SET"));
                }
            }
        }
        #endregion
    }
}
