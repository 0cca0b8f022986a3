using System;
using Assets.Src.SG;

namespace Assets.Src.SG.Server.DTO
{
    [global::System.Serializable]
    ///<summary>
    ///邮件
    ///</summary>
    [FF.ProtoEx.ProtoExContract(11100200)]
    public class MailDTO:Assets.Src.SG.System.DTO
    {
        #region 自动代码
        [FF.ProtoEx.ProtoExField(1)]
        ///<summary>
        ///邮件ID
        ///</summary>
        public long mailID;
        [FF.ProtoEx.ProtoExField(2)]
        ///<summary>
        ///时间
        ///</summary>
        public long time;
        [FF.ProtoEx.ProtoExField(3)]
        ///<summary>
        ///存在时间
        ///</summary>
        public long existTime;
        [FF.ProtoEx.ProtoExField(4)]
        ///<summary>
        ///邮件状态
        ///</summary>
        public int mailState;
        [FF.ProtoEx.ProtoExField(5)]
        ///<summary>
        ///邮件内容
        ///</summary>
        public Assets.Src.SG.Server.DTO.TextContentDTO content;
        [FF.ProtoEx.ProtoExField(9)]
        ///<summary>
        ///抄送奖励
        ///</summary>
        public Assets.Src.SG.Server.DTO.AwardListDTO appendix;
        [FF.ProtoEx.ProtoExField(10)]
        ///<summary>
        ///是否提取附件
        ///</summary>
        public bool gained;
        [FF.ProtoEx.ProtoExField(11)]
        ///<summary>
        ///邮件标题
        ///</summary>
        public Assets.Src.SG.Server.DTO.MailTitleDTO title;
        [FF.ProtoEx.ProtoExField(12)]
        ///<summary>
        ///邮件类型
        ///</summary>
        public int typeID;
        [FF.ProtoEx.ProtoExField(13)]
        ///<summary>
        ///寄件人
        ///</summary>
        public string sendName;
        [FF.ProtoEx.ProtoExField(14)]
        ///<summary>
        ///寄件人playerID
        ///</summary>
        public long sendPlayerID;
        [FF.ProtoEx.ProtoExField(15)]
        ///<summary>
        ///收件人
        ///</summary>
        public string receiveName;
        [FF.ProtoEx.ProtoExField(16)]
        ///<summary>
        ///收件人playerID
        ///</summary>
        public long receivePlayerID;
        [FF.ProtoEx.ProtoExField(17)]
        ///<summary>
        ///收件人类型
        ///</summary>
        public int receiveType;
        [FF.ProtoEx.ProtoExField(18)]
        ///<summary>
        ///寄件人类型
        ///</summary>
        public int senderType;
        [FF.ProtoEx.ProtoExField(19)]
        public int mailBoxTypeID;

        [FF.ProtoEx.ProtoExField(20)]
        ///<summary>
        ///是否加锁
        ///</summary>
        public bool locked;

        int Assets.Src.SG.System.DTO.DTOID
        {
            get
            {
                return 11100200;
            }
        }

        static public int _DTOID_
        {
            get
            {
                return 11100200;
            }
        }
        #endregion
    }
}
