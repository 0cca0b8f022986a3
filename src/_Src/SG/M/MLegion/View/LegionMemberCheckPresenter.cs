/*
 * Drives the popup for one legion member. UpdateInfo copies the member into the injected view data
 * and works out which buttons to show from two things: whether this is the player's own entry, and
 * the player's position. Button actions use the stored member and either call LegionService
 * directly, open a confirm box whose callback does the work, or run a remote dismiss or quit job.
 * While the view is active, member-change events re-run UpdateInfo with the stored member, and a
 * successful dismiss or quit raises onLegionExited.
 */
namespace Assets.Src.SG.M.MLegion.View
{
    #region Imports
    using Assets.Src.Core.Common;
    using Assets.Src.Core.Framework;
    using Assets.Src.SG.M.MFriend;
    using Assets.Src.SG.M.MLegion.Domain;
    using Assets.Src.SG.M.MPlayer;
    using Assets.Src.SG.Server.Enum;
    using Assets.Src.SG.Server.Service;
    using FF.IOC.Injection;
    using FF.Worker;
    using global::System;
    using global::System.Collections.Generic;
    #endregion

    class LegionMemberCheckPresenter : Presenter
    {
        [Inject(false)]
        LegionMemberCheckViewData mLMCVD;
        [Inject(false)]
        PlayerService ps;
        [Inject(false)]
        LegionService ls;
        [Inject(false)]
        LegionRemoteService lrs;
        [Inject(false)]
        LegionEventGroup leg;
        [Inject(false)]
        FriendService mFS;

        /// <summary>
        /// Set by UpdateInfo; every action below reads it, so UpdateInfo must run first.
        /// </summary>
        LegionMember member;

        public void UpdateInfo(LegionMember member)
        {
            this.member = member;
            mLMCVD.Name.Value = member.Name;
            mLMCVD.Position.Value = CommonExtensions.GetLegionPositionName(member.Position);
            mLMCVD.Male.Value = member.Gender == Gender.MALE;
            mLMCVD.Rank.Value = member.Rank.ToString();
            mLMCVD.Level.Value = member.Level.ToString();
            mLMCVD.Power.Value = CommonExtensions.Format_resource(member.Power);
            mLMCVD.Donate.Value = CommonExtensions.Format_resource(member.WeekContrs);
            if (member.Online)
            {
                mLMCVD.Online.Value = (String)Local.Ins["LEGION_LEGIONMEMBERCHECKVIEW_ONLINE"];
            }
            else if (member.OfflineDay > (int)Local.Ins["LEGION_LEGIONMEMBERCHECKVIEW_NOT_ONLINE_DAY"])
            {
                mLMCVD.Online.Value = (String)Local.Ins["LEGION_LEGIONMEMBERCHECKVIEW_NOT_ONLINE_OVER_3_DAYS"];
            }
            else
            {
                mLMCVD.Online.Value = (String)Local.Ins["LEGION_LEGIONMEMBERCHECKVIEW_NOT_ONLINE"];
            }
            mLMCVD.ShowChat.Value = !ls.IsMySelf(member);
            mLMCVD.ShowMail.Value = !ls.IsMySelf(member);
            // Promotion is offered only on the player's own entry and only when the player is not
            // already chief.
            mLMCVD.ShowUpgradePosition.Value = ls.IsMySelf(member) && !ls.IsChief;
            // Both branches need the viewer's position to compare below the member's; the only
            // difference is whether the viewer is CHIEF or VICE_CHIEF, so any other position never
            // sees kick-out.
            mLMCVD.ShowKickOut.Value = (ls.MySelf.Position < member.Position && ls.MySelf.Position == LegionPosition.CHIEF) ||
                (ls.MySelf.Position < member.Position && ls.MySelf.Position == LegionPosition.VICE_CHIEF);
            mLMCVD.ShowTransfer.Value = !ls.IsMySelf(member) && ls.IsChief;
            mLMCVD.ShowExit.Value = ls.IsMySelf(member);
            mLMCVD.ShowArrange.Value = !ls.IsMySelf(member) && ls.IsChief;

            // The chief's own exit button reads as dismiss, matching the dismiss path in
            // ExitLegion.
            if (ls.IsChief)
            {
                mLMCVD.ExitBtnInfo.Value = (String)Local.Ins["LEGION_LEGIONMEMBERCHECKVIEW_DIMISS_BTN"];
            }
            else
            {
                mLMCVD.ExitBtnInfo.Value = (String)Local.Ins["LEGION_LEGIONMEMBERCHECKVIEW_EXIT_BTN"];
            }
        }
        public void AddFriend()
        {
            mFS.AddFriend(member.PlayerID);
        }

        public void Chat()
        {
            //进入私聊
            ViewFacade.OpenPrivateChat(member.Name);
            CloseView();

        }
        public void UpgradeJob()
        {
            // Always requests CHIEF, whatever the member's current position.
            LegionPosition position = LegionPosition.CHIEF;
            Action onConfirm = () =>
            {
                ls.Promotion(position);
            };
            String reason = (String)Local.Ins["LEGION_UPGRADE_INFO"];
            ViewFacade.OpenNormalConfirmBox(reason.Formatx(position.GetLegionPositionName()), onConfirm);
        }

        public void Arrange()
        {
            ViewFacade.OpenLegionArrange(member);
        }

        public void KickOut()
        {
            Action onConfirm = () =>
            {
                // The popup closes only in the service's completion callback, after the confirm
                // box is accepted.
                ls.KickOutMember(member.PlayerID, () =>
                {
                    CloseView();
                });
            };
            String reason = (String)Local.Ins["LEGION_KICK_OUT_INFO"];
            ViewFacade.OpenNormalConfirmBox(reason.Formatx(member.Name), onConfirm);
        }

        public void TransferCheif()
        {
            Action onConfirm = () =>
            {
                ls.TransferChief(member.PlayerID, () =>
                {
                    CloseView();
                });
            };
            String reason = (String)Local.Ins["LEGION_TRANSFER_INFO"];
            ViewFacade.OpenNormalConfirmBox(reason.Formatx(member.Name), onConfirm);
        }

        public void ExitLegion()
        {
            // The chief goes through the typed-word dismiss popup and everyone else through a
            // plain confirm box; both defer the remote call to a JobCenter job.
            if (ls.IsChief)
            {
                Action onConfirm = () =>
                {
                    JobCenter.Ins.RunJob(this.DoDismissLegion());
                };
                ViewFacade.OpenLegionDismiss(onConfirm);
            }
            else
            {
                Action onConfirm = () =>
                {
                    JobCenter.Ins.RunJob(this.DoExitLegion());
                };
                String reason = (String)Local.Ins["LEGION_EXIT_INFO"];
                ViewFacade.OpenNormalConfirmBox(reason, onConfirm);
            }
        }
        private IEnumerator<Yieldable> DoDismissLegion()
        {
            var result = lrs.Dismiss();
            yield return result;
            // On failure nothing happens: the view stays open and no exit event fires.
            if (result.Succeed)
            {
                CloseView();
                // Triggered after CloseView, with this presenter as the sender.
                leg.onLegionExited.Trigger(this);
            }
        }

        private IEnumerator<Yieldable> DoExitLegion()
        {
            var result = lrs.Quit();
            yield return result;
            if (result.Succeed)
            {
                CloseView();
                leg.onLegionExited.Trigger(this);
            }
        }

        public override void OnViewActivated()
        {
            // The handler is added on activation and removed on deactivation, so a hidden popup
            // does not refresh; the two calls must stay paired.
            leg.onLegionMemberChanged.AddHandler(LegionMemberChangedHandler);
        }

        public override void OnViewDeactivate()
        {
            leg.onLegionMemberChanged.RemoveHandler(LegionMemberChangedHandler);
        }

        private void LegionMemberChangedHandler()
        {
            // Re-reads the stored member's fields and recomputes the button flags against the
            // player's current position.
            this.UpdateInfo(member);
        }


    }
}
