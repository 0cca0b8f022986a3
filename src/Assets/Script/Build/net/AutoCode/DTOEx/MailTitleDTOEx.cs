/*
 * Defines the mail title message under contract id 11100400, with a title string, a content type
 * number and a list of TextAttributeDTO entries.
 */
using System;
using System.Collections.Generic;
using Assets.Src.SG;

namespace Assets.Src.SG.Server.DTO
{
    [global::System.Serializable]
    ///<summary>
    ///邮件标题
    ///</summary>
    [FF.ProtoEx.ProtoExContract(11100400)]
    public class MailTitleDTO:Assets.Src.SG.System.DTO
    {
        #region 自动代码
        /// <summary>
        /// The ProtoExField numbers are set per field and do not follow declaration order here:
        /// title has 8, then contentType 6, then attributeList 7.
        /// </summary>
        [FF.ProtoEx.ProtoExField(8)]
        ///<summary>
        ///前端用来邮件显示
        ///</summary>
        public string title;

        [FF.ProtoEx.ProtoExField(6)]
        ///<summary>
        ///文字内容类型
        ///</summary>
        public int contentType;

        [FF.ProtoEx.ProtoExField(7)]
        ///<summary>
        ///文字属性列表
        ///</summary>
        public List<Assets.Src.SG.Server.DTO.TextAttributeDTO> attributeList;

        int Assets.Src.SG.System.DTO.DTOID
        {
            get
            {
                return 11100400;
            }
        }

        static public int _DTOID_
        {
            get
            {
                return 11100400;
            }
        }
        #endregion
    }
}
