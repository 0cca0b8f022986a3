using System.Collections.Generic;
using Assets.Src.SG.System;
using ServerResult = Assets.Src.SG.System.ServerService.ServerResult;

namespace Assets.Src.SG.Server.Service
{
    /// <summary>
    /// 邮件服务类
    /// </summary>
    public class MailRemoteService : RemoteService
    {
        /// <summary>
        /// 获取邮箱邮件
        /// </summary>
        public const int P_GetMailList = 110901;

        /// <summary>
        /// 阅读邮件,读取邮件的详细体（异步读取大体内容）
        /// </summary>
        public const int P_ReadMail = 110902;

        /// <summary>
        /// 领取邮件附件
        /// </summary>
        public const int P_GainAllAppendix = 110904;

        /// <summary>
        /// 删除邮件
        /// </summary>
        public const int P_DeleteMail = 110905;

        /// <summary>
        /// 发送邮件
        /// </summary>
        public const int P_SendMail = 110906;

        /// <summary>
        /// 分享玩家邮件
        /// </summary>
        public const int P_ShareMail = 110907;

        /// <summary>
        /// 发送军团邀请确认邮件
        /// </summary>
        public const int P_SendLegionInvite = 110908;

        /// <summary>
        /// 一键删除已读邮件
        /// </summary>
        public const int P_ReadAllMail = 110909;

        /// <summary>
        /// 删除一封已读邮件
        /// </summary>
        public const int P_DeleteSingleMail = 110910;

        /// <summary>
        /// 锁定私人邮件
        /// </summary>
        public const int P_LockMail = 110911;

        /// <summary>
        /// 解锁私人邮件
        /// </summary>
        public const int P_UnlockMail = 110912;
        /// <summary>
        /// 获取邮箱邮件
        /// </summary>
        /// <param name="typeID"></param>
        public ServerResult GetMailList(int typeID)
        {
            IList<object> args = new List<object> { typeID };
            return SS.Send(P_GetMailList, args);
        }

        /// <summary>
        /// 阅读邮件,读取邮件的详细体（异步读取大体内容）
        /// </summary>
        /// <returns></returns>
        public ServerResult ReadMail(long targetID, int typeID ,long mailID)
        {
            IList<object> args = new List<object>() { targetID, typeID, mailID };
            return SS.Send(P_ReadMail, args);
        }

        /// <summary>
        /// 领取邮件附件
        /// </summary>
        /// <param name="mailIDs"></param>
        public ServerResult GainAllAppendix(string mailIDs)
        {
            IList<object> args = new List<object>() { mailIDs };
            return SS.Send(P_GainAllAppendix, args);
        }

        /// <summary>
        /// 删除邮件
        /// </summary>
        /// <param name="typeID"></param>
        /// <param name="mailIDs"></param>
        public ServerResult DeleteMail(int typeID, string mailIDs)
        {
            IList<object> args = new List<object>() { typeID, mailIDs };
            return SS.Send(P_DeleteMail, args);
        }

        /// <summary>
        /// 发送邮件
        /// </summary>
        /// <param name="receiveList"></param>
        /// <param name="title"></param>
        /// <param name="content"></param>
        public ServerResult SendMail(string receiveList, string title, string content)
        {
            IList<object> args = new List<object>() { receiveList, title, content, };
            return SS.Send(P_SendMail, args);
        }

        /// <summary>
        /// 分享玩家邮件
        /// </summary>
        /// <param name="typeID"></param>
        /// <param name="mailID"></param>
        /// <param name="channelTypeID"></param>
        public ServerResult ShareMail(int typeID, long mailID, int channelTypeID)
        {
            IList<object> args = new List<object>() { typeID, mailID, channelTypeID, };
            return SS.Send(P_ShareMail, args);
        }

        /// <summary>
        /// 发送军团邀请确认邮件
        /// </summary>
        /// <param name="mailID"></param>
        public ServerResult SendLegionInvite(int typeID, long mailID)
        {
            IList<object> args = new List<object>() { typeID, mailID };
            return SS.Send(P_SendLegionInvite, args);
        }

        /// <summary>
        /// 一键删除已读邮件
        /// </summary>
        /// <param name="mailIDs"></param>
        /// <returns></returns>
        public ServerResult ReadAllMail(string mailIDs)
        {
            IList<object> args = new List<object>() { mailIDs };
            return SS.Send(P_ReadAllMail, args);
        }


        /// <summary>
        /// 删除一封已读邮件
        /// </summary>
        /// <param name="typeID"></param>
        /// <param name="mailID"></param>
        /// <returns></returns>
        public ServerResult DeleteSingleMail(int typeID, long mailID)
        {
            IList<object> args = new List<object>() { typeID, mailID };
            return SS.Send(P_DeleteSingleMail, args);
        }

        /// <summary>
        /// 锁定私人邮件
        /// </summary>
        /// <param name="mailID"></param>
        /// <returns></returns>
        public ServerResult LockMail(long mailID)
        {
            IList<object> args = new List<object>() { mailID };
            return SS.Send(P_LockMail, args);
        }

        /// <summary>
        /// 解锁私人邮件
        /// </summary>
        /// <param name="mailID"></param>
        /// <returns></returns>
        public ServerResult UnlockMail(long mailID)
        {
            IList<object> args = new List<object>() { mailID };
            return SS.Send(P_UnlockMail, args);
        }


    }
}
