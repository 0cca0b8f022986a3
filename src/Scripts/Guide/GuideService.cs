/*
 * Runs the new-player guide as a job once boot finishes. Start loads the groups, sorted by ID with
 * their conditions and steps, and works out AllCompleted early. OnBootFinish then starts RunGuides
 * unless guides are disabled or every group is already recorded as done. RunGuides walks the
 * groups in order, waits on each group's conditions and runs its steps, then records the group as
 * done in per-player prefs and on the server. Skip and Stop share mCurrent and mGuideJob, and both
 * cancel the job and the active group.
 */
using System.Collections.Generic;
using Assets.Src.Core.Common;
using Assets.Src.SG.M.MCommon.Base;
using Assets.Src.SG.M.MGuide.Domain;
using Assets.Src.SG.M.MGuide.Domain.Cmd;
using Assets.Src.SG.Server.Enum;
using Assets.Src.SG.Server.Service;
using Assets.Src.SG.System;
using FF.Common.Stream;
using FF.IOC.Injection;
using FF.Worker;

namespace Assets.Src.SG.M.MGuide
{
    /// <summary>
    /// 新手引导服务: 按组顺序等待触发条件, 逐步执行引导步骤, 记录并上报完成的引导组
    /// </summary>
    internal class GuideService : BasicService
    {
        private const string K_AUTO_GUIDE = "AUTO_GUIDE";
        private const string K_GUIDE_DISABLED = "GUIDE_DISABLED";
        /// <summary>
        /// A per-player pref that holds completed group IDs as one comma-separated string, e.g.
        /// "1,3,7".
        /// </summary>
        private const string K_COMPLETED_GROUPS = "GUIDE_COMPLETED_GROUPS";

        /// <summary>
        /// 自动引导(测试用: 高亮后自动点击, 助手自动关闭)
        /// </summary>
        public static bool AutoGuide
        {
            get { return PrefStore.ForGlobal()[K_AUTO_GUIDE, false]; }
            set { PrefStore.ForGlobal()[K_AUTO_GUIDE] = value; }
        }

        /// <summary>
        /// 关闭引导(测试用)
        /// </summary>
        public static bool GuideDisabled
        {
            get { return PrefStore.ForGlobal()[K_GUIDE_DISABLED, false]; }
            set { PrefStore.ForGlobal()[K_GUIDE_DISABLED] = value; }
        }

        /// <summary>
        /// 所有引导组都已完成(或被跳过)
        /// </summary>
        public static bool AllCompleted { get; private set; }

        [Inject(false)]
        private ItemService mItemService;
        [Inject(false)]
        private PlayerRemoteService mPlayerRS;
        [Inject(false)]
        private GuideEventGroup mGEG;
        [Inject(false)]
        private SystemEventGroup mSEG;
        [Inject(false)]
        private SGViewFacade ViewFacade;
        [Inject(false)]
        private ViewService mViewService;
        [Inject(false)]
        private FF.IOC.Injector mInjector;

        /// <summary>
        /// Groups in ascending item ID order; each group's Index is its position in this list.
        /// </summary>
        private List<GuideGroup> mGroups = new List<GuideGroup>();
        /// <summary>
        /// The group whose steps are running. It is set only after that group's conditions are met,
        /// and cleared when the group finishes, is skipped or the service stops.
        /// </summary>
        private GuideGroup mCurrent;
        private Job mGuideJob;

        /// <summary>
        /// 正在进行某个引导组
        /// </summary>
        public bool InGuide
        {
            get { return mCurrent.IsNotNull(); }
        }

        /// <summary>
        /// 跳过全部引导
        /// </summary>
        public void Skip()
        {
            // Stops the job, then cancels the active group and reports it to the server with the
            // flag true.
            if (mGuideJob.IsNotNull())
            {
                mGuideJob.Cancel();
                mGuideJob = null;
            }
            if (mCurrent.IsNotNull())
            {
                mCurrent.Cancel();
                mPlayerRS.Guide((int)mCurrent.ID, true);
            }
            // The other groups are only saved in prefs, with no server call, so later boots find
            // every group done and start no job.
            mGroups.ForEach(SaveCompleted);
            CloseGuideViews();
            mCurrent = null;
            OnAllCompleted();
        }

        #region 引导组

        private void LoadGroups()
        {
            // Clearing first makes a reload replace the groups instead of appending to them.
            mGroups.Clear();
            // All step models are fetched once and then filtered for each group by GroupID.
            IList<GuideStepModel> stepModels = mItemService.GetItemModels<GuideStepModel>(SGItemType.GUIDE_STEP);
            mItemService.GetItemModels<GuideGroupModel>(SGItemType.GUIDE_GROUP).Stream()
                .Sort((a, b) => a.ItemID.CompareTo(b.ItemID))
                .ForEach(model =>
                {
                    GuideGroup group = new GuideGroup(model);
                    // A group may have no condition list and a step may have no command list; a
                    // null list adds nothing.
                    if (model.Conditions.IsNotNull())
                    {
                        model.Conditions.Stream().ForEach(cmd => group.AddCondition(CreateCmd(cmd)));
                    }
                    stepModels.Stream()
                        .Filter(stepModel => stepModel.GroupID == model.ItemID)
                        .Sort((a, b) => a.ItemID.CompareTo(b.ItemID))
                        .ForEach(stepModel =>
                        {
                            GuideStep step = new GuideStep(stepModel);
                            if (stepModel.Cmds.IsNotNull())
                            {
                                stepModel.Cmds.Stream().ForEach(cmd => step.AddCmd(CreateCmd(cmd)));
                            }
                            group.AddStep(step);
                        });
                    // Index records the group's position after sorting, e.g. the third group
                    // loaded gets 2.
                    group.Index = mGroups.Count;
                    mGroups.Add(group);
                });
        }

        /// <summary>
        /// Builds the command class for the model's type and passes it to the injector; any type
        /// without its own case, here CLOSE_UI, gets CloseUICmd.
        /// </summary>
        private GuideCmd CreateCmd(GuideCmdModel model)
        {
            BasicGuideCmd cmd;
            switch (model.Type)
            {
                case GuideCmdType.HIGHLIGHT:
                    cmd = new HighlightCmd(model);
                    break;
                case GuideCmdType.FOCUS:
                    cmd = new FocusCmd(model);
                    break;
                case GuideCmdType.ASSISTANT:
                    cmd = new AssistantCmd(model);
                    break;
                case GuideCmdType.MOVE_UI:
                    cmd = new MoveUICmd(model);
                    break;
                case GuideCmdType.WAIT_UI_APPEAR:
                    cmd = new WaitUIAppearCmd(model);
                    break;
                case GuideCmdType.WAIT_UI_VANISH:
                    cmd = new WaitUIVanishCmd(model);
                    break;
                case GuideCmdType.WAIT_UI_CLICK:
                    cmd = new WaitUIClickCmd(model);
                    break;
                case GuideCmdType.WAIT_UI_COUNT:
                    cmd = new WaitUICountCmd(model);
                    break;
                case GuideCmdType.BLACK_CURTAIN:
                    cmd = new BlackCurtainCmd(model);
                    break;
                case GuideCmdType.ENABLE_CLICK:
                    cmd = new EnableClickCmd(model);
                    break;
                case GuideCmdType.AUTO_GUIDE:
                    cmd = new AutoGuideCmd(model);
                    break;
                case GuideCmdType.OPEN_UI:
                    cmd = new OpenUICmd(model);
                    break;
                default:
                    cmd = new CloseUICmd(model);
                    break;
            }
            return mInjector.InjectMember(cmd);
        }

        private bool IsCompleted(GuideGroup group)
        {
            // Completion is read fresh from prefs on each call, matching the group ID as a string.
            return CompletedGroupIDs.Contains(group.ID.ToString());
        }

        private IList<string> CompletedGroupIDs
        {
            get { return ((string)PrefStore.ForPlayer()[K_COMPLETED_GROUPS, string.Empty]).SplitByChar(','); }
        }

        private void SaveCompleted(GuideGroup group)
        {
            if (!IsCompleted(group))
            {
                string ids = PrefStore.ForPlayer()[K_COMPLETED_GROUPS, string.Empty];
                // The first ID is written alone and later ones are appended after a comma, e.g.
                // "1" and then "1,3".
                PrefStore.ForPlayer()[K_COMPLETED_GROUPS] = ids.IsStrNotBlank() ? ids + "," + group.ID : group.ID.ToString();
            }
        }

        /// <summary>
        /// Saves locally and reports to the server at most once per group. The completed check
        /// turns repeat calls into no-ops, so a step flagged CompleteGroup and the end of the group
        /// report only once between them.
        /// </summary>
        private void CompleteGroup(GuideGroup group)
        {
            if (!IsCompleted(group))
            {
                SaveCompleted(group);
                mPlayerRS.Guide((int)group.ID, false);
            }
        }

        #endregion

        #region 执行

        private IEnumerator<Yieldable> RunGuides()
        {
            foreach (GuideGroup group in mGroups)
            {
                if (IsCompleted(group))
                {
                    continue;
                }

                // Waits until the group's trigger conditions are met before any guide view opens.
                yield return group.ExecConditions();

                // mCurrent is set only after the conditions pass, so a Skip during this wait
                // cancels no group and reports nothing to the server.
                mCurrent = group;
                ViewFacade.OpenGuideSkip();

                foreach (GuideStep step in group.Steps)
                {
                    // Each step runs to its end, and its effects are cancelled before the next
                    // step starts.
                    yield return step.Exec();
                    step.Cancel();
                    // A step flagged CompleteGroup records the group as done early, so after a
                    // restart the whole group is skipped even if later steps never ran.
                    if (step.Model.CompleteGroup)
                    {
                        CompleteGroup(group);
                    }
                }
                // Covers groups that have no step flagged CompleteGroup.
                CompleteGroup(group);

                CloseGuideViews();
                mCurrent = null;
            }

            // Reached only when every group has been run or skipped; the job is cleared before
            // completion is announced.
            mGuideJob = null;
            OnAllCompleted();
        }

        private void CloseGuideViews()
        {
            mViewService.CloseView(SGViewFacade.GUIDE_SKIP);
            mViewService.CloseView(SGViewFacade.GUIDE_FOCUS);
            mViewService.CloseView(SGViewFacade.GUIDE_ASSISTANT);
            mViewService.CloseView(SGViewFacade.GUIDE_BLACK_CURTAIN);
            View.GuideBlackCurtainView.INS = null;
        }

        private void OnAllCompleted()
        {
            AllCompleted = true;
            mGEG.onAllGuideCompleted.Trigger(this);
        }

        private void OnBootFinish()
        {
            // Repeats Start's check; when it holds, listeners get onAllGuideCompleted and no job
            // starts.
            if (GuideDisabled || mGroups.Stream().MatchAll(IsCompleted))
            {
                OnAllCompleted();
                return;
            }
            mGuideJob = RunGuides().RunAsJob();
        }

        #endregion

        protected override IEnumerator<Yieldable> Start()
        {
            LoadGroups();
            // 进入游戏(onEnterGame)时已可知: 新手礼包等据此判断
            AllCompleted = GuideDisabled || mGroups.Stream().MatchAll(IsCompleted);
            // OnBootFinish, not Start, launches the guide job, so guides run only after boot
            // finishes.
            mSEG.onBootFinish.AddHandler(OnBootFinish, 0, true);
            yield break;
        }

        protected override void Stop()
        {
            // Unhooking first keeps a later boot event from starting a job after teardown.
            mSEG.onBootFinish.RemoveHandler(OnBootFinish);
            if (mGuideJob.IsNotNull())
            {
                mGuideJob.Cancel();
                mGuideJob = null;
            }
            if (mCurrent.IsNotNull())
            {
                // Unlike Skip, stopping cancels the active group without reporting or saving it,
                // so that group runs again next time.
                mCurrent.Cancel();
                mCurrent = null;
            }
            mGroups.Clear();
        }
    }
}
