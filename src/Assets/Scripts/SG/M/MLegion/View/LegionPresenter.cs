/*
 * Drives the main legion window. It copies legion data from LegionService into the injected
 * LegionViewData and turns button actions into service calls, server requests or other popups.
 * OnViewLoad and OnViewUnload add and remove the legion-changed handler. OnViewActivated and
 * OnViewDeactivate add and remove the rank, member, applicant and mailbox handlers, so each
 * handler is registered once per activation. Activation also requests ranks, members, applicants
 * and the legion mailbox, and the matching handlers rebuild their lists when the events fire.
 * Dismiss, exit and search requests run as jobs that wait on a ServerResult.
 */
using Assets.Src.Core.Common;
using Assets.Src.Core.Framework;
using Assets.Src.SG.M.MLegion.Domain;
using Assets.Src.SG.M.MMail;
using Assets.Src.SG.M.MMail.Domain;
using Assets.Src.SG.M.MMail.View;
using Assets.Src.SG.M.MPlayer;
using Assets.Src.SG.M.MRank;
using Assets.Src.SG.M.MRank.Domain;
using Assets.Src.SG.M.MResources;
using Assets.Src.SG.Server;
using Assets.Src.SG.Server.DTO;
using Assets.Src.SG.Server.Enum;
using Assets.Src.SG.Server.Service;
using static Assets.Src.SG.System.ServerService;
using FF.Event;
using FF.IOC.Injection;
using FF.Worker;
using System;
using System.Collections.Generic;
using UnityEngine;
namespace Assets.Src.SG.M.MLegion.View
{
    class LegionPresenter : Presenter

    {
        /// <summary>
        /// Target of every UI write in this presenter; Info holds the legion-info tab's fields and
        /// lists.
        /// </summary>
        [Inject(false)]
        private LegionViewData mLVD;

        [Inject(false)]
        private LegionService mLS;

        [Inject(false)]
        private LegionRemoteService lrs;

        [Inject(false)]
        private RankService rs;

        [Inject(false)]
        private ResourcesService mRS;

        [Inject(false)]
        private RankEventGroup reg;

        [Inject(false)]
        private LegionEventGroup leg;

        [Inject(false)]
        private PlayerService ps;

        /// <summary>
        /// Used to float short tips when an action is refused.
        /// </summary>
        [Inject(false)]
        private MCommon.FloatService mFS;

        [Inject(false)]
        private MailService mMailService;

        [Inject(false)]
        private MailEventGroup mMailEG;

        // 实现页签功能
        public void SelectTab(int index)
        {
            // The tab index and the visible content page are set together so the highlighted tab
            // and the shown page stay in step.
            mLVD.Tabbar.SelectedIndex.Value = index;
            mLVD.ContentVisible.Select(index);
        }

        // 实现军团信息界面页签功能
        public void SelectInfoTab(int index)
        {
            mLVD.Info.Tabbar.SelectedIndex.Value = index;
            mLVD.Info.ContentVisible.Select(index);
        }

        // 军团信息更新，军团信息面板上的信息不多 直接全量更新算了
        public void UpdateInfo()
        {
            // Rewrites every info field from the current Legion on each call, so the member,
            // applicant and legion-changed handlers can all share it.
            Legion mLegion = mLS.Legion;
            LegionInfoContainerViewData mInfo = mLVD.Info;

            mInfo.Name.Value = mLegion.Name;
            mInfo.ChairMan.Value = mLegion.ChiefName;
            mInfo.Rank.Value = mLegion.Rank.ToString();
            mInfo.Level.Value = mLegion.Level.ToString();
            // Shown as current/max, for example 18 members with a cap of 30 gives "18/30".
            mInfo.MemberNum.Value = mLegion.MemberNum + "/" + mLegion.MaxMemberNum;
            mInfo.BuildInfo.Value = mLegion.Constructions.ToString();
            // Every accept type other than AUTO falls to the second localized text.
            if (mLegion.AccpetType == LegionAcceptType.AUTO)
            {
                mInfo.AcceptType.Value = (string)Local.Ins["LEGION_INFO_ACCEPT_TYPE_1"];
            }
            else
            {
                mInfo.AcceptType.Value = (string)Local.Ins["LEGION_INFO_ACCEPT_TYPE_2"];
            }
            // The no-requirement text is used only when both limits are 0. If either is set, both
            // numbers go into the format, so level 30 with power 0 still shows the power value as
            // 0.
            if (mLegion.AcceptLevelLimit == 0 && mLegion.AcceptPowerLimit == 0)
            {
                mInfo.JoinDemand.Value = (string)Local.Ins["LEGION_INFO_JOIN_DEMAND_1"];
            }
            else
            {
                string format = (string)Local.Ins["LEGION_INFO_JOIN_DEMAND_2"];
                mInfo.JoinDemand.Value = (format).Formatx(mLegion.AcceptLevelLimit, mLegion.AcceptPowerLimit.Format_resource());
            }
            mInfo.Notice.Value = mLegion.Notice;
            // The chief sees the edit button and the dismiss label and everyone else sees the exit
            // label; ExitLegion branches on the same IsChief check.
            mInfo.ShowEditBtn.Value = mLS.IsChief;
            if (!mLS.IsChief)
            {
                mInfo.exitBtnInfo.Value = "LEGION_LEGIONVIEW_EXIT_BTN".GetLan();
            }
            else
            {
                mInfo.exitBtnInfo.Value = "LEGION_LEGIONVIEW_DIMISS_BTN".GetLan();
            }
        }

        // 点击了招募
        public void LegionRecruit()
        {
            // Only chief and vice chief may recruit; anyone else gets a floating tip and no
            // request is made.
            if (mLS.MySelf.Position == LegionPosition.CHIEF || mLS.MySelf.Position == LegionPosition.VICE_CHIEF)
            {
                mLS.Recruit();
            }
            else
            {
                mFS.Float("LEGION_LEGIONVIEW_RECRUIT_TIPS".GetLan());
            }
        }

        // 退出军团
        public void ExitLegion()
        {
            // The chief path opens the dismiss popup and other members get a plain confirm box. In
            // both cases the server request starts only from the confirm callback, run as a job
            // through JobCenter.
            if (mLS.IsChief == true)
            {
                Action callBack = delegate()
                {
                    JobCenter.Ins.RunJob(DoDismissLegion());
                };
                ViewFacade.OpenLegionDismiss(callBack);
            }
            else
            {
                Action callBack = delegate()
                {
                    JobCenter.Ins.RunJob(DoExitLegion());
                };
                string info = (string)Local.Ins["LEGION_EXIT_INFO"];
                ViewFacade.OpenNormalConfirmBox(info, callBack, null, true, ConfirmBoxNotPromptType.EMPTY);
            }
        }

        // 编辑军团信息
        public void EditLegionInfo()
        {
            ViewFacade.OpenLegionSetting();
        }

        // 打开军团聊天
        public void Chat()
        {
            ViewFacade.OpenLegionChat();
        }

        // 查看军团成员
        public void CheckLegionMemeber(LegionMember member)
        {
            ViewFacade.OpenLegionMemberCheck(member);
        }

        // 发送军团邮件
        public void SendMail2All()
        {
            // Joins the names of every member except the current player with commas, so the mail
            // is addressed to all other members.
            string name = mLS.MemberList.Stream().Filter(m => m.PlayerID != ps.Player.PlayerID).Map(m => m.Name).ToList().ToString(",");
            ViewFacade.OpenWriteLegionMail(name);
        }

        // 打开军团效果  传进来的是数量表中的ID，
        public void OpenFunc(int funcItemID)
        {
            // Only raises the legion event with the id; opening the function is left to whoever
            // listens on onLegionFuncOpend.
            leg.onLegionFuncOpend.Trigger(this, funcItemID);
        }

        // 接收申请
        public void AcceptApplicant(long applicantID)
        {
            mLS.AcceptApplicant(applicantID);
        }

        // 拒绝申请
        public void RejectApplicant(long applicantID)
        {
            mLS.RejectApplicant(applicantID);
        }

        // 拒绝所有申请
        public void RejectAllApplicant()
        {
            mLS.RejectAllApplicant();
        }

        // 查看军团信息
        public void CheckLegion(RankItem item)
        {
            ViewFacade.OpenLegionCheck(item);
        }

        // 搜索指定军团
        public void Search()
        {
            // Reads the search text at the moment of the call and runs the lookup as a job; see
            // DoSearchLegion.
            JobCenter.Ins.RunJob(DoSearchLegion(mLVD.SearchInfo));
        }

        // 军团成员信息改变了
        void LegionMemberChangedHandler()
        {
            // Info is refreshed first because the member count shown there is read from the
            // legion.
            UpdateInfo();

            // 将成员列表按照战力从高到低排序，给等级设置
            List<LegionMember> powerList = new List<LegionMember>();
            // Sorting a copy leaves mLS.MemberList in its own order, but the LegionMember objects
            // are the same ones, so writing Rank changes them for every holder.
            powerList.AddRange(mLS.MemberList);
            powerList.Sort(PowerComparor);
            for (int i = 0; i < powerList.Count; i++)
            {
                // Rank is the 1-based position after sorting: powers 900, 500, 700 sort to 900,
                // 700, 500 and get ranks 1, 2, 3.
                powerList[i].Rank = i + 1;
            }

            // The row callback reads item.Rank, which is why Rank is assigned before the refresh.
            mLVD.Info.LegionMemberList.RefreshDataList(powerList, delegate(LegionMemberItemViewData data, LegionMember item)
            {
                data.Rank.Value = item.Rank.ToString();
                data.Name.Value = item.Name;
                data.Job.Value = item.Position.GetLegionPositionName();
                data.Level.Value = item.Level.ToString();
                data.Extra.Value = item.Power.Format_resource();
                data.Item = item;
            });

            // 将成员列表按照贡献度从高到低排序，给等级设置
            List<LegionMember> donateList = new List<LegionMember>();
            donateList.AddRange(mLS.MemberList);
            // The same member objects are sorted again by weekly contribution, and their Rank is
            // overwritten with the contribution position.
            donateList.Sort(DonateComparor);
            for (int i = 0; i < donateList.Count; i++)
            {
                donateList[i].Rank = i + 1;
            }

            mLVD.Info.LegionMemberDonateList.RefreshDataList(donateList, delegate (LegionMemberItemViewData data, LegionMember item)
            {
                data.Rank.Value = item.Rank.ToString();
                data.Name.Value = item.Name;
                data.Job.Value = item.Position.GetLegionPositionName();
                data.Level.Value = item.Level.ToString();
                data.Extra.Value = item.WeekContrs.Format_resource();
                data.Item = item;
            });
        }

        // 军团成员列表排序(按照战力排序)
        int PowerComparor(LegionMember a, LegionMember b)
        {
            // Returns b minus a so the larger power sorts first: a at 900 and b at 500 gives -400,
            // which places a before b.
            return (int)(b.Power - a.Power);
        }

        // 军团贡献度排序
        int DonateComparor(LegionMember a, LegionMember b)
        {
            // Same descending order as PowerComparor, but by weekly contribution.
            return (int)(b.WeekContrs - a.WeekContrs);
        }

        // 申请者变了
        void LegionApplicantChangedHandler()
        {
            UpdateInfo();
            // Each applicant row keeps its LegionApplicant in data.Applicant next to the displayed
            // name, level and power.
            mLVD.Info.legionApplicantList.RefreshDataList(mLS.ApplicantList, delegate (LegionApplicantItemViewData data, LegionApplicant item)
            {
                data.Name.Value = item.Name;
                data.Level.Value = item.Level.ToString();
                data.Power.Value = item.Power.Format_resource();
                data.Applicant = item;
            });
            // The empty-state flag is true only when no applicants are left.
            mLVD.Info.HasNoneApplicant.Value = mLS.ApplicantList.Count <= 0;
        }

        // 军团排名列表改变了
        void RankChangedHandler()
        {
            // The player's own legion goes first when MyRank returns one, followed by the loaded
            // rank entries.
            List<RankItem> itemList = new List<RankItem>();
            if( mLS.LegionRank.MyRank() != null)
            {
                itemList.Add(mLS.LegionRank.MyRank());
            }

            itemList.AddRange(mLS.LegionRank.Stream.ToList());

            mLVD.LegionInfoItemList.RefreshDataList(itemList, delegate (LegionInfoItemViewData data, RankItem item)
            {
                // 如果是自己的军团  没有排名就显示-
                if(item.Rank == -1 )
                {
                    data.Rank.Value = (string)Local.Ins["LEGION_LEGIONLISTVIEW_NONE_RANK"];
                }
                else
                {
                    data.Rank.Value = item.Rank.ToString();
                }
                data.Name.Value = item.LegionName;
                data.Level.Value = item.LegionLevel.ToString();
                data.MemberNum.Value = item.LegionMemberNum + "/" + item.LegionMaxMemberNum;
                data.Power.Value = item.LegionPower.Format_resource();
                data.Item = item;
            });
            // ShowNext mirrors whether the rank data reports another page.
            mLVD.ShowNext.Value = mLS.LegionRank.HasNextPage;
        }

        // 打开军团邮件
        public void OpenMail(long mailID)
        {
            mMailService.ReadAndOpenMail(MailBoxType.LEGION, mailID);
        }

        // 获取军团排行榜
        public void GetRank()
        {
            // Only sends the request; the rank list itself is rebuilt by RankChangedHandler on
            // OnRankChange.
            rs.GetRankInfo(SGRankType.LEGION_RANK);
        }

        // 发起解散军团请求
        IEnumerator<Yieldable> DoDismissLegion()
        {
            // The yield waits for the server reply before the result is checked; the view closes
            // only on success, and any other outcome leaves it open.
            ServerResult result = lrs.Dismiss();
            yield return result;
            if (result.Response.Succeed)
            {
                CloseView();
            }
        }

        // 发起退出军团请求
        IEnumerator<Yieldable> DoExitLegion()
        {
            // Same wait-then-close flow as DoDismissLegion, but for a member leaving.
            ServerResult result = lrs.Quit();
            yield return result;
            if (result.Succeed)
            {
                CloseView();
            }
        }

        // 发送更新邮件列表请求
        IEnumerator<Yieldable> DoUpdateMailBox()
        {
            // 刷新邮件列表
            yield return mLVD.MailList.RefreshDataListAsync<Mail>(mMailService.GetMailBox(MailBoxType.LEGION).MailStream.ToList(), delegate(MailInfoViewData mailVD, Mail mail)
                {
                    mailVD.Update(mail);
                });

        }

        // 军团变了
        private void LegionChangedHandler()
        {
            UpdateInfo();
        }

        // 搜索军团
        IEnumerator<Yieldable> DoSearchLegion(string name)
        {
            // On success the whole rank list is replaced by the single returned entry, and the
            // Rank of -1 check shows the no-rank text as in RankChangedHandler. A failed search
            // leaves the list unchanged.
            ServerResult result = lrs.GetLegionRank(name);
            yield return result;
            if (result.Succeed)
            {
                RankDTO rankDTO = result.Response.GetBody<RankDTO>();
                List<RankItem> list = new List<RankItem>();
                RankItem item = new RankItem(rankDTO, SGRankType.LEGION_RANK);
                list.Add(item);

                mLVD.LegionInfoItemList.RefreshDataList<RankItem>(list, delegate(LegionInfoItemViewData data, RankItem newItem)
                {
                    // 如果是自己的军团  没有排名就显示-
                    if (item.Rank == -1)
                    {
                        data.Rank.Value = (string)Local.Ins["LEGION_LEGIONLISTVIEW_NONE_RANK"];
                    }
                    else
                    {
                        data.Rank.Value = item.Rank.ToString();
                    }
                    data.Name.Value = item.LegionName;
                    data.Level.Value = item.LegionLevel.ToString();
                    data.MemberNum.Value = item.LegionMemberNum + "/" + item.LegionMaxMemberNum;
                    data.Power.Value = item.LegionPower.Format_resource();
                    data.Item = item;
                });
            }
        }

        // 邮件箱改变了
        private void OnMailBoxChanged()
        {
            // The mailbox refresh yields, so it is run as a job and the event handler returns at
            // once.
            DoUpdateMailBox().RunAsJob();
        }

        public override void OnViewActivated()
        {
            base.OnViewActivated();

            // Closes this view whenever onLegionExited fires, whatever raised it.
            leg.onLegionExited.AddHandler(() => CloseView(), 0, true);

            // 刷新军团排名
            reg.OnRankChange.AddHandler(RankChangedHandler);

            // 刷新军团成员对话框
            leg.onLegionMemberChanged.AddHandler(LegionMemberChangedHandler);

            // 刷新军团申请者列表
            leg.onLegionApplicantChanged.AddHandler(LegionApplicantChangedHandler);

            // 刷新发送邮件界面的数据
            mMailEG.OnMailBoxChanged.AddHandler(OnMailBoxChanged).Filter(delegate (MailService service, MailBoxType type)
            {
                // Only changes to the legion mailbox reach OnMailBoxChanged; other mailbox types
                // are filtered out here.
                return type == MailBoxType.LEGION;
            });

            mLS.LegionRank.Clear();
            GetRank(); // 获得军团排名
            mLS.GetLegionMembers();
            mLS.GetApplicants();
            mMailService.RequestMailBox(MailBoxType.LEGION); // 军团邮箱请求
        }

        public override void OnViewLoad(object[] args)
        {
            // Bound at load rather than at activation, so legion changes update the info fields
            // while the view is inactive too; it is removed only in OnViewUnload.
            leg.onLegionChanged.AddHandler(LegionChangedHandler);
            mFS.Float("LEGION_OPEN_INFO".GetLan());
        }

        public override void OnViewDeactivate()
        {
            // Removes the four handlers added in OnViewActivated, so activating the view again
            // does not register them twice.
            base.OnViewDeactivate();
            reg.OnRankChange.RemoveHandler(RankChangedHandler);
            leg.onLegionMemberChanged.RemoveHandler(LegionMemberChangedHandler);
            leg.onLegionApplicantChanged.RemoveHandler(LegionApplicantChangedHandler);
            mMailEG.OnMailBoxChanged.RemoveHandler(OnMailBoxChanged);
        }

        public override void OnViewUnload()
        {
            leg.onLegionChanged.RemoveHandler(LegionChangedHandler);
        }
    }
}
