/*
 * Wraps every legion request: membership changes, management actions, queries, and legion campaign
 * battles and rewards. Each method follows one pattern: it creates a fresh object list, appends
 * its parameters in declaration order, and returns whatever SS.Send yields for the matching P_
 * code. Methods without parameters still pass an empty list, not null. The class declares only
 * constants, so calls share no state here and need no fixed order on this side; any order the game
 * needs, such as belonging to a legion before quitting, is not enforced in this code.
 */
using System.Collections.Generic;
using Assets.Src.SG.Server.DTO;
using Assets.Src.SG.System;
using ServerResult = Assets.Src.SG.System.ServerService.ServerResult;

namespace Assets.Src.SG.Server.Service
{
    /// <summary>
    /// 军团服务器服务
    /// </summary>
    public class LegionRemoteService : RemoteService
    {
        /// <summary>
        /// 申请加入军团(留给服务器)
        /// </summary>
        public const int P_Apply = 106902; 
        /// <summary>
        /// 同意加入军团(留给服务器)
        /// </summary>
        public const int P_Accept = 106903;
        /// <summary>
        /// 创建军团(留给服务器)
        /// </summary>
        public const int P_Create = 106901;

        /// <summary>
        /// 拒绝用户加入申请(留给服务器)
        /// </summary>
        public const int P_RejectApplication = 106905;
        /// <summary>
        /// 拒绝所有申请(留给服务器)
        /// </summary>
        public const int P_RejectAllApplication = 106906;
        /// <summary>
        /// 解散军团(留给服务器)
        /// </summary>
        public const int P_Dismiss = 106909;
        /// <summary>
        /// 退出军团(留给服务器)
        /// </summary>
        public const int P_Quit = 106908;
        /// <summary>
        /// 踢出玩家(留给服务器)
        /// </summary>
        public const int P_KickOut = 106907;
        /// <summary>
        /// 军团设置(留给服务器)
        /// </summary>
        public const int P_Setting = 106910;
        /// <summary>
        /// 获得军团成员列表
        /// </summary>
        public const int P_GetLegionMembers = 106911;
        /// <summary>
        /// 转让军团
        /// </summary>
        public const int P_TransferChief = 106913;
        /// <summary>
        /// 获得军团申请者
        /// </summary>
        public const int P_GetApplicants = 106914;
        /// <summary>
        /// 获得军团排名列表相关信息
        /// </summary>
        public const int P_GetLegionRank = 106915;
        /// <summary>
        /// 获得成员申请信息
        /// </summary>
        public const int P_GetMemberApplyInfo = 106916;
        /// <summary>
        /// 获得军团
        /// </summary>
        public const int P_GetLegion = 106917;
        /// <summary>
        /// 任命军团职位
        /// </summary>
        public const int P_Promotion = 106918;
        /// <summary>
        /// 任命军团职位
        /// </summary>
        public const int P_Appoint = 106919;
        /// <summary>
        /// 获得军团副本章节信息
        /// </summary>
        public const int P_GetLegionCampaignChapter = 106920;
        /// <summary>
        /// 获得军团副本总信息
        /// </summary>
        public const int P_GetLegionCampaignInfo = 106921;
        /// <summary>
        /// 军团战报酬
        /// </summary>
        public const int P_GainLegionCampaignAward = 106922;
        /// <summary>
        /// 军团副本挑战
        /// </summary>
        public const int P_BattleLegionCampaign = 106923;
        /// <summary>
        /// 领取入团奖励
        /// </summary>
        public const int P_ReceiveJoinAward = 106924;

        /// <summary>
        /// 一键入团
        /// </summary>
        public const int P_Recruit = 106925;

        /// <summary>
        /// 获取军团战报酬详细信息
        /// </summary>
        public const int P_GetLegionCampaignLevels = 106926;
        /// <summary>
        /// 申请加入军团(留给服务器)
        /// </summary>
        public ServerResult Apply(long legionID)
        {
            // Each call builds its own list, so no argument list is reused between requests.
            IList<object> args = new List<object>();
            // legionID is a long, so it is boxed as a long inside the object list. Changing the
            // parameter to int would change the boxed type placed in the request.
            args.Add(legionID);
            return SS.Send(P_Apply, args);
        }
        /// <summary>
        /// 创建军团(留给服务器)
        /// </summary>
        /// <param name="legionName">军团名</param>
        /// <param name="notice">军团行动纲领</param>
        /// <param name="acceptTypeID">接收方式</param>
        /// <returns></returns>
        public ServerResult Create(string legionName,string notice,int acceptTypeID,int createType)
        {
            // The order is name, notice, acceptTypeID, createType; for example Create("A", "B", 1,
            // 2) yields ["A", "B", 1, 2]. A null name or notice is still appended as a null
            // element, because List<object> accepts null.
            IList<object> args = new List<object>();
            args.Add(legionName);
            args.Add(notice);
            args.Add(acceptTypeID);
            args.Add(createType);
            return SS.Send(P_Create, args);
        }
        /// <summary>
        /// 同意玩家加入军团
        /// </summary>
        /// <param name="applicantID">申请者ID</param>
        /// <returns></returns>
        public ServerResult Accept(long applicantID)
        {
            IList<object> args = new List<object>();
            args.Add(applicantID);
            // Accept, RejectApplication, KickOut and TransferChief each send one long player ID
            // with nothing else, so only the protocol code tells these requests apart.
            return SS.Send(P_Accept, args);
        }
        /// <summary>
        /// 拒绝玩家加入军团
        /// </summary>
        /// <param name="applicantID">申请者ID</param>
        /// <returns></returns>
        public ServerResult RejectApplication(long applicantID)
        {
            IList<object> args = new List<object>();
            args.Add(applicantID);
            return SS.Send(P_RejectApplication, args);
        }
        /// <summary>
        /// 拒绝所有玩家加入军团
        /// </summary>
        /// <returns></returns>
        public ServerResult RejectAllApplication()
        {
            IList<object> args = new List<object>();
            // No applicant is named: the request carries only its protocol code and an empty list.
            return SS.Send(P_RejectAllApplication, args);
        }
        /// <summary>
        /// 将玩家逐出军团
        /// </summary>
        /// <param name="outerID">被逐出玩家ID</param>
        /// <returns></returns>
        public ServerResult KickOut(long outerID)
        {
            IList<object> args = new List<object>();
            args.Add(outerID);
            return SS.Send(P_KickOut, args);
        }
        /// <summary>
        /// 退出军团
        /// </summary>
        /// <returns></returns>
        public ServerResult Quit()
        {
            IList<object> args = new List<object>();
            // Quit and Dismiss likewise send an empty list, so the legion or member affected is
            // not expressed in the arguments built here.
            return SS.Send(P_Quit, args);
        }
        /// <summary>
        /// 解散军团
        /// </summary>
        /// <returns></returns>
        public ServerResult Dismiss()
        {
            IList<object> args = new List<object>();
            return SS.Send(P_Dismiss, args);
        }
        /// <summary>
        /// 军团设置
        /// </summary>
        /// <returns></returns>
        public ServerResult Setting(LegionSettingDTO legionSettingDTO)
        {
            IList<object> args = new List<object>();
            // The whole LegionSettingDTO is added as one element rather than field by field;
            // passing null adds a single null element instead of throwing.
            args.Add(legionSettingDTO);
            return SS.Send(P_Setting, args);
        }
        /// <summary>
        /// 获取军团列表
        /// </summary>
        /// <returns></returns>
        public ServerResult GetLegionMembers()
        {
            IList<object> args = new List<object>();
            // The member list, applicant list, apply info, legion info and campaign info queries
            // all send an empty list and differ only by protocol code.
            return SS.Send(P_GetLegionMembers, args);
        }
        /// <summary>
        ///转让军团
        /// </summary>
        /// <param name="newChiefID">新团长的ID</param>
        public ServerResult TransferChief(long newChiefID)
        {
            IList<object> args = new List<object>();
            args.Add(newChiefID);
            return SS.Send(P_TransferChief, args);
        }
        /// <summary>
        /// 获取申请者
        /// </summary>
        public ServerResult GetApplicants()
        {
            IList<object> args = new List<object>();
            return SS.Send(P_GetApplicants, args);
        }
        /// <summary>
        /// 获得军团排名列表相
        /// 军团名称、等级、战报、团长名称、成员人数、军团公告
        /// </summary>
        public ServerResult GetLegionRank(string legionName)
        {
            // The name string is the only argument; an empty string is sent as an empty string and
            // a null name as a null element, since nothing here checks it.
            IList<object> args = new List<object>();
            args.Add(legionName);
            return SS.Send(P_GetLegionRank, args);
        }
        /// <summary>
        /// 获得成员申请信息
        /// </summary>
        /// <returns></returns>
        public ServerResult GetMemberApplyInfo()
        {
            IList<object> args = new List<object>();
            return SS.Send(P_GetMemberApplyInfo, args);
        }
        /// <summary>
        /// 获得军团
        /// </summary>
        /// <returns></returns>
        public ServerResult GetLegion()
        {
            IList<object> args = new List<object>();
            return SS.Send(P_GetLegion, args);
        }
        /// <summary>
        /// 任命成员职位
        /// </summary>
        /// <param name="positionID"></param>
        /// <returns></returns>
        public ServerResult Promotion(int positionID)
        {
            // Promotion sends only a position ID with no member ID, unlike Appoint below, which
            // sends the member's long ID first and then the position.
            IList<object> args = new List<object>();
            args.Add(positionID);
            return SS.Send(P_Promotion, args);
        }
        /// <summary>
        /// 任命（副）首领操作
        /// </summary>
        /// <param name="appointerID"></param>
        /// <param name="positionID">３首领　４副首领</param>
        /// <returns></returns>
        public ServerResult Appoint(long appointerID, int positionID)
        {
            IList<object> args = new List<object>();
            args.Add(appointerID);
            // Appoint keeps the order appointer ID then position ID, so Appoint(1001, 3) yields
            // [1001L, 3]. Swapping the two Add calls would put the position first.
            args.Add(positionID);
            return SS.Send(P_Appoint, args);
        }
        /// <summary>
        /// 获得军团副本章节信息
        /// </summary>
        /// <returns></returns>
        public ServerResult GetLegionCampaignChapter(int chapterNum)
        {
            IList<object> args = new List<object>();
            // chapterNum is sent unchanged; no range check happens here, so 0 or a negative
            // chapter reaches SS.Send as given.
            args.Add(chapterNum);
            return SS.Send(P_GetLegionCampaignChapter, args);
        }
        /// <summary>
        /// 获得军团副本信息
        /// </summary>
        /// <returns></returns>
        public ServerResult GetLegionCampaignInfo()
        {
            IList<object> args = new List<object>();
            return SS.Send(P_GetLegionCampaignInfo, args);
        }
        /// <summary>
        /// 获得军团战报酬
        /// </summary>
        /// <returns></returns>
        public ServerResult GainLegionCampaignAward(int levelsID)
        {
            IList<object> args = new List<object>();
            args.Add(levelsID);
            // GainLegionCampaignAward and GetLegionCampaignLevels both send one levelsID, so a
            // caller picking the wrong method sends the same argument under a different code.
            return SS.Send(P_GainLegionCampaignAward, args);
        }
        /// <summary>
        ///  战斗
        /// </summary>
        /// <returns></returns>
        public ServerResult BattleLegionCampaign(int levelsID, EmbattledDTO embattled)
        {
            IList<object> args = new List<object>();
            args.Add(levelsID);
            args.Add(embattled);
            // The level ID comes first and the formation DTO second; the DTO is added as a single
            // object, and a null formation is appended without error.
            return SS.Send(P_BattleLegionCampaign, args);
        }
        /// <summary>
        /// 领取入团奖励
        /// </summary>
        /// <returns></returns>
        public ServerResult ReceiveJoinAward()
        {
            IList<object> args = new List<object>();
            // The join-award claim and the one-click recruit below carry no arguments, only their
            // protocol codes.
            return SS.Send(P_ReceiveJoinAward, args);
        }
        /// <summary>
        /// 一键入团
        /// </summary>
        /// <returns></returns>
        public ServerResult Recruit()
        {
            IList<object> args = new List<object>();
            return SS.Send(P_Recruit, args);
        }

        /// <summary>
        /// 获取军团战报酬领取情况
        /// </summary>
        /// <returns></returns>
        public ServerResult GetLegionCampaignLevels(int levelsID)
        {
            IList<object> args = new List<object>();
            args.Add(levelsID);
            // Unlike GetLegionCampaignInfo, this query is scoped by a level ID passed as its
            // single argument.
            return SS.Send(P_GetLegionCampaignLevels, args);
        }
    }
}
