/*
 * Shows the capital war list: one entry per capital, built from the capital war service and the
 * capital-war staged activity, plus a header with the current stage and its countdown. OnViewEnter
 * calls GetCapitalWar on the capital war service. OnViewActivated and OnViewDeactivate add and
 * remove three event handlers, and all of them lead back to UpdateInfo. DoOperation works out
 * which action to run by comparing an entry's localized button text with the same keys UpdateInfo
 * writes, so the two methods must stay in step.
 */
namespace Assets.Src.SG.M.MCapitalWar.View
{
    using Assets.Src.Core.Framework;
    using Assets.Src.SG.M.MCapitalWar.Domain;
    using Assets.Src.SG.M.MCommon;
    using Assets.Src.SG.M.MForm;
    using Assets.Src.SG.M.MForm.Domain;
    using Assets.Src.SG.M.MGroupWar;
    using Assets.Src.SG.M.MLegion;
    using Assets.Src.SG.M.MStagedActivity;
    using Assets.Src.SG.M.MStagedActivity.Domain;
    using Assets.Src.SG.M.MWorld;
    using Assets.Src.SG.M.MWorld.Domain;
    using Assets.Src.SG.Server.DTO;
    using Assets.Src.SG.Server.Enum;
    using Assets.Src.SG.Server.Service;
    using Assets.Src.SG.System;
    using Assets.Src.SG.System.Domain;
    using static Assets.Src.SG.System.ServerService;
    using FF.Event;
    using FF.IOC.Injection;
    using FF.Worker;
    using global::System.Collections.Generic;
    using UnityEngine;

    internal class CapitalWarPresenter : Presenter
    {
        [Inject(false)]
        private CapitalWarViewData mViewData;
        [Inject(false)]
        private CapitalWarService mCWS;
        [Inject(false)]
        private CapitalWarEventGroup mCWEG;
        [Inject(false)]
        private StagedActivityService mSAS;
        [Inject(false)]
        private LegionService mLS;
        [Inject(false)]
        private FloatService mFS;
        [Inject(false)]
        private TimeTriggerEventGroup mTTEG;
        [Inject(false)]
        private FormService mFormService;
        [Inject(false)]
        private WorldService mWS;
        [Inject(false)]
        private GroupWarService mGWS;
        [Inject(false)]
        private StagedActivityEventGroup mSAEG;
        [Inject(false)]
        private CapitalWarRemoteService mCWRS;

        /// <summary>
        /// Rebuilds the header text and every capital entry from current service state. It runs
        /// again after each capital war change, each staged activity change and each
        /// staged-activity timer step, so it must stay cheap and repeatable.
        /// </summary>
        public void UpdateInfo()
        {
            StagedActivity activity = this.mSAS.GetActivity(ActivityType.CAPITAL_WAR);
            string val = "CAPITAL_WAR_VIEW_CURR_STATE".GetLan() + activity.StateDesc;
            // The countdown is added only while a remaining-time trigger exists and the state is
            // at or before GOING, which depends on the order of the ActivityState values.
            if (activity.RemainTimeTrigger.IsNotNull() && (activity.State <= ActivityState.GOING))
            {
                val = val + "CAPITAL_WAR_VIEW_CURR_STATE_TIME".GetLan().Formatx(args: new object[] { CommonExtensions.FormatTimeSpan(activity.RemainTimeTrigger.CurrRemain, false, "d", "h", "m", "s").FormatColor(Color.green) });
            }
            this.mViewData.CurrStageText.Value = val;
            // The delegate fills one CapitalItemViewData from its matching CapitalWarInfo.
            this.mViewData.CapitalItems.RefreshDataList<CapitalWarInfo>(this.mCWS.CapitalInfos.ToList<CapitalWarInfo>(), delegate (CapitalItemViewData data, CapitalWarInfo item) {
                data.ItemID.Value = item.ItemID;
                data.IconName.Value = item.CapitalModel.ItemID.ToString();
                data.Name.Value = item.CapitalModel.Name;
                if (item.Occupy)
                {
                    // Shares is divided by 100 before the percent sign is added, so a value of
                    // 5000 shows as "50%".
                    data.OccupyText.Value = "CAPITAL_WAR_VIEW_OCCUPY_INFO".GetLan().Formatx(args: new object[] { (item.LegionName + " " + (item.Shares / 100) + "%").FormatColor(Color.green) });
                    // During APPLY and READY the entry shows total and own-legion sign-up counts.
                    // In any other state it shows the winning side instead and clears the legion
                    // line.
                    if ((activity.State == ActivityState.APPLY) || (activity.State == ActivityState.READY))
                    {
                        data.JoinedText.Value = "CAPITAL_WAR_VIEW_JOIN_NUM".GetLan().Formatx(args: new object[] { item.AllApplyNum });
                        data.LegionJoinedText.Value = "CAPITAL_WAR_VIEW_LEGION_JOIN_NUM".GetLan().Formatx(args: new object[] { item.LegionApplyNum });
                    }
                    else
                    {
                        if (item.WinCamp == Camp.ATTACK)
                        {
                            data.JoinedText.Value = "CAPITAL_WAR_VIEW_WINNER_ATTACK".GetLan();
                        }
                        else
                        {
                            data.JoinedText.Value = "CAPITAL_WAR_VIEW_WINNER_DEFEND".GetLan().Formatx(args: new object[] { item.LegionName });
                        }
                        data.LegionJoinedText.Value = string.Empty;
                    }
                    data.ShowOperationBtn.Value = true;
                    // The button text set here is also the action key that DoOperation compares
                    // against. Changing a key here without changing it there leaves the button
                    // doing nothing.
                    if (activity.State == ActivityState.APPLY)
                    {
                        if (!item.Applied)
                        {
                            data.OperationBtnText.Value = "CAPITAL_WAR_VIEW_OPERATION_INFO_2".GetLan();
                        }
                        else
                        {
                            data.OperationBtnText.Value = "CAPITAL_WAR_VIEW_OPERATION_INFO_4".GetLan();
                        }
                    }
                    else if (activity.State == ActivityState.READY)
                    {
                        data.OperationBtnText.Value = "CAPITAL_WAR_VIEW_OPERATION_INFO_5".GetLan();
                    }
                    else if (activity.State >= ActivityState.GOING)
                    {
                        data.OperationBtnText.Value = "CAPITAL_WAR_VIEW_OPERATION_INFO_8".GetLan();
                    }
                }
                else
                {
                    // Capitals with Occupy false are shown in red with the model's holder legion
                    // name, and their operation button is hidden.
                    data.OccupyText.Value = "CAPITAL_WAR_VIEW_OCCUPY_INFO".GetLan().Formatx(args: new object[] { (item.CapitalModel.HolderLegionName + ((item.Shares / 100) + "%")).FormatColor(Color.red) });
                    data.JoinedText.Value = "CAPITAL_WAR_VIEW_NPC_OCCUPY".GetLan().FormatColor(Color.red);
                    data.LegionJoinedText.Value = string.Empty;
                    data.ShowOperationBtn.Value = false;
                }
            });
        }

        /// <summary>
        /// Opens the detail view only for an occupied capital while the activity is at or before
        /// GOING. Otherwise it shows one of two floating messages that tell these two cases apart.
        /// </summary>
        public void CheckCity(int itemID)
        {
            CapitalWarInfo capitalInfo = this.mCWS.GetCapitalInfo(itemID);
            if (capitalInfo.Occupy)
            {
                StagedActivity activity = this.mSAS.GetActivity(ActivityType.CAPITAL_WAR);
                if (activity.State <= ActivityState.GOING)
                {
                    ViewFacade.OpenCapitalWarInfo(itemID);
                }
                else
                {
                    this.mFS.Float("CAPITAL_WAR_VIEW_CAN_NOT_CHECK_INFO".GetLan());
                }
            }
            else
            {
                this.mFS.Float("CAPITAL_WAR_VIEW_CAN_NOT_CHECK_INFO_1".GetLan());
            }
        }

        /// <summary>
        /// Looks up the capital again by the entry's ItemID and chooses an action by matching the
        /// displayed button text against each localized key. If the text matches none of them,
        /// nothing happens.
        /// </summary>
        public void DoOperation(CapitalItemViewData viewData)
        {
            CapitalWarInfo info = this.mCWS.GetCapitalInfo(viewData.ItemID);
            if (viewData.OperationBtnText == "CAPITAL_WAR_VIEW_OPERATION_INFO_2".GetLan())
            {
                // Applying needs the player to belong to a legion. The troop view opens aimed at
                // this capital, using the CAPITAL_WAR form.
                if (this.mLS.HasLegion)
                {
                    Form form = this.mFormService.GetForm(FormType.CAPITAL_WAR);
                    TroopTarget data = TroopTarget.CreateTroopTargetForCapitalWar(info.ItemID, form.ItemID, "CAPITAL_WAR_FORM_VIEW_NAME".GetLan());
                    ViewFacade.OpenTroop(data, 0);
                }
                else
                {
                    this.mFS.Float("CAPITAL_WAR_VIEW_OPERATION_INFO_3".GetLan());
                }
            }
            else if (viewData.OperationBtnText == "CAPITAL_WAR_VIEW_OPERATION_INFO_5".GetLan())
            {
                // In READY the member list is requested only if this capital was applied for, and
                // the request runs as an asynchronous job.
                if (info.Applied)
                {
                    DoGetMember(info.ItemID).RunAsJob();
                }
                else
                {
                    this.mFS.Float("CAPITAL_WAR_VIEW_OPERATION_INFO_6".GetLan());
                }
            }
            else if (viewData.OperationBtnText == "CAPITAL_WAR_VIEW_OPERATION_INFO_8".GetLan())
            {
                // Once the war is going or past it, the button opens the group war linked to this
                // capital.
                this.mGWS.CheckGroupWar(info.GroupWarID);
            }
            else if (viewData.OperationBtnText == "CAPITAL_WAR_VIEW_OPERATION_INFO_4".GetLan())
            {
                // For an application already made, it opens the details of the first initiative
                // quest task whose place is a CapitalPlace with the same capital model ItemID.
                QuestTask task = this.mWS.GetInitiativeQTs().Filter<QuestTask>(i => ((i.Place is CapitalPlace) && (((CapitalPlace) i.Place).Model.ItemID == info.CapitalModel.ItemID))).GetFirst().Value;
                ViewFacade.OpenTroopDetails(task);
            }
        }

        public override void OnViewEnter(params object[] args)
        {
            this.mCWS.GetCapitalWar();
        }

        public override void OnViewActivated()
        {
            // Each handler added here is removed in OnViewDeactivate using the same method, so
            // both lists must change together.
            this.mCWEG.onCapitalWarChanged.AddHandler(new Handler(this.OnCapitalWarChanged), 0, false);
            this.mSAEG.onStagedActivityChanged.AddHandler(new Handler(this.OnStagedActivityChanged), 0, false);
            this.mTTEG.onStep.AddHandler(new Handler<TimeTrigger>(this.StepHandler), 0, false);
        }

        public override void OnViewDeactivate()
        {
            this.mCWEG.onCapitalWarChanged.RemoveHandler(new Handler(this.OnCapitalWarChanged));
            this.mSAEG.onStagedActivityChanged.RemoveHandler(new Handler(this.OnStagedActivityChanged));
            this.mTTEG.onStep.RemoveHandler(new Handler<TimeTrigger>(this.StepHandler));
        }

        private void OnStagedActivityChanged()
        {
            this.UpdateInfo();
        }

        private void StepHandler(TimeTrigger sender)
        {
            // Only timer steps from staged activities cause a refresh, which keeps the header
            // countdown ticking without reacting to other timers.
            if (sender.Type == TimeTriggerType.STAGED_ACTIVITY)
            {
                this.UpdateInfo();
            }
        }

        private void OnCapitalWarChanged()
        {
            this.UpdateInfo();
        }

        /// <summary>
        /// Runs as a coroutine: it yields the server request until it finishes, then opens the
        /// ready view with the member data. On failure this method does nothing further.
        /// </summary>
        private IEnumerator<Yieldable> DoGetMember(int itemID)
        {
            ServerResult result = this.mCWRS.GetMember(itemID);
            yield return result;
            if (result.Succeed)
            {
                CapitalWarMemberDTO body = result.Response.GetBody<CapitalWarMemberDTO>();
                ViewFacade.OpenCapitalWarReady(body);
            }
        }
    }
}
