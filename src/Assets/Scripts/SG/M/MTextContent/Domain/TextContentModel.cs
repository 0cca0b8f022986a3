/*
 * Serialized configuration row that describes one kind of chat or mail text, keyed by its
 * contentType string. Title and Content run a Lua expression when one is configured and otherwise
 * return the plain text. TextContentService reads the comma-separated parameter key lists and
 * transform lists to fill the placeholders in those templates. It uses the battle, detect and
 * city-occupy flags to pick which report to build. The list properties and ContentType are parsed
 * again on every read, so the serialized strings stay the only source of truth.
 */
using Assets.Src.SG.Server.Enum;
using System;
using System.Collections.Generic;
using UnityEngine;
using Assets.Src.Core.Framework.Domain;
using Assets.Src.Core.Common;
using Assets.Src.Core.External;

namespace Assets.Src.SG.M.MTextContent.Domain
{
    [Serializable]
    [SLua.CustomLuaClass]
    class TextContentModel : BasicItemModel
    {
        [SerializeField]
        private string title;
        [SerializeField]
        private string content;
        [SerializeField]
        private string titleFx;
        [SerializeField]
        private string contentFx;
        [SerializeField]
        private string contentType;
        [SerializeField]
        private bool hasTitleParam;
        [SerializeField]
        private bool hasContentParam;
        [SerializeField]
        private string titleParamKeyList;
        [SerializeField]
        private string titleTransformParamList;
        [SerializeField]
        private string contentParamKeyList;
        [SerializeField]
        private string contentTransformParamList;
        [SerializeField]
        private bool coliseumBattle;
        [SerializeField]
        private bool robCityBattle;
        [SerializeField]
        private bool robMineBattle;
        [SerializeField]
        private bool detect;
        [SerializeField]
        private bool cityOccupy;
        [SerializeField]
        private bool isReport;
        [SerializeField]
        private bool isNotice;
        [SerializeField]
        private bool hasNoticeLink;
        [SerializeField]
        private string noticeLinkWord;

        [SerializeField]
        private List<string> paramList;

        /// <summary>
        /// A non-blank titleFx takes priority over the stored title, so the plain title is only a
        /// fallback.
        /// </summary>
        public string Title
        {
            get {
                if (titleFx.IsStrNotBlank())
                {
                    return GetLuaString(titleFx);
                }
                return title; }
        }

        public string Content
        {
            get {
                if (contentFx.IsStrNotBlank())
                {
                    return GetLuaString(contentFx);
                }
                return content; }
        }

        /// <summary>
        /// Evaluates the configured expression through LuaUtils with a single argument, pfMark, set
        /// to the SDK's platform marking. The result is converted to a string.
        /// </summary>
        private string GetLuaString(string fx)
        {

            string arg = fx;
            var args = new Dictionary<string, object>();
            args.Add("pfMark", SuperSDK.INS.PFMarking);
            return LuaUtils.RunFx<String>(arg, args, true);
        }

        public bool HasTitleParam { get { return hasTitleParam; } }
        public bool HasContentParam { get { return hasContentParam; } }

        /// <summary>
        /// Cache field that is overwritten on every read of ContentType, so it only keeps the last
        /// parsed value.
        /// </summary>
        TextContentType _contentType;
        /// <summary>
        /// Parses contentType into the enum on each access. If parsing throws, for example because
        /// the name is not declared in TextContentType, it logs an error and treats the row as
        /// NORMAL.
        /// </summary>
        public TextContentType ContentType
        {
            get
            {
                try
                {
                    _contentType =contentType.ToEnum<TextContentType>();
                }
                catch (Exception)
                {
                    this.Error("缺少TextContentType枚举类型{0},需重新生成枚举", contentType);
                    _contentType = TextContentType.NORMAL;
                }
                return _contentType;
            }
        }

        public string TitleParamKeyList { get { return titleParamKeyList; } }
        /// <summary>
        /// Parses a comma-separated list of TransformTextParamType names, such as two names for two
        /// placeholders. Returns null rather than an empty list when nothing is configured.
        /// </summary>
        public IList<TransformTextParamType> TitleTransformParamList
        {
            get
            {
                if (titleTransformParamList.IsStrNotBlank())
                {
                    return titleTransformParamList.ToEnums<TransformTextParamType>(',');
                }
                return null;
            }
        }

        public string ContentParamKeyList { get { return contentParamKeyList; } }
        public IList<TransformTextParamType> ContentTransformParamList
        {
            get
            {
                if (contentTransformParamList.IsStrNotBlank())
                {
                    return contentTransformParamList.ToEnums<TransformTextParamType>(',');
                }
                return null;
            }
        }

        /// <summary>
        /// TextContentService.GetTextData checks these flags in a fixed order: coliseum first, then
        /// rob-city, rob-mine or city-occupy, then detect.
        /// </summary>
        public bool IsReport { get { return isReport; } }
        public bool IsColiseumBattle { get { return coliseumBattle; } }
        public bool IsRobCityBattle { get { return robCityBattle; } }
        public bool IsRobMineBattle { get { return robMineBattle; } }
        public bool IsDetect { get { return detect; } }
        public bool IsCityOccupy { get { return cityOccupy; } }
        public bool IsNotice { get { return isNotice; } }
        public bool HasNoticeLink { get { return hasNoticeLink; } }
        public string NoticeLinkWord { get { return noticeLinkWord; } }
        public List<string> ParamList { get { return paramList; } }


        public override SGItemType ItemType
        {
            get
            {
                return SGItemType.TEXT_CONTENT;
            }
        }
    }
}
