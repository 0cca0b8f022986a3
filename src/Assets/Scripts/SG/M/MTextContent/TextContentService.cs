/*
 * Builds the display text for mail titles, mail bodies and chat messages from server DTOs and the
 * TextContentModel configuration rows. Each entry point maps the DTO's contentType to a model
 * through a lazily filled cache. NORMAL types pass the server's raw text through unchanged. Other
 * types fill the model's template: each comma-separated key path is resolved against the DTO's
 * attribute list, turned into a display string by its transform type, and passed to Formatx.
 * GetTextData uses the same attribute list to build battle, plunder or detect reports through
 * ReportService.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Assets.Src.Core.Framework;
using Assets.Src.Core.Framework.Domain;
using Assets.Src.SG.M.MPlayer;
using Assets.Src.SG.M.MTextContent.Domain;
using Assets.Src.SG.Server.DTO;
using Assets.Src.SG.Server.Enum;
using Assets.Src.SG.System;
using FF.Common.Stream;
using FF.IOC.Injection;
using FF.Worker;
using System.Collections;
using UnityEngine;
using Assets.Src.SG.M.MCommon.Report;


namespace Assets.Src.SG.M.MTextContent
{
    class TextContentService : MCommon.Base.BasicService
    {
        [Inject(false)]
        private SystemEventGroup mSystemEG;
        [Inject(false)]
        private ItemService mItemService;
        [Inject(false)]
        private PlayerService mPlayerService;
        [Inject(false)]
        private ReportService mReportService;

        /// <summary>
        /// One model per content type, filled on the first GetModel call and never cleared
        /// afterwards.
        /// </summary>
        private IDictionary<TextContentType, TextContentModel> modelMap = new Dictionary<TextContentType, TextContentModel>();

        private bool IsNormalContentType(TextContentType type)
        {
            return type == TextContentType.NORMAL;
        }



        /// <summary>
        /// Fills the cache only while it is empty. When two rows share a ContentType, the first one
        /// stays and later ones are skipped. A type with no row logs one of two errors, depending
        /// on whether the enum declares it, and falls back to the NORMAL model.
        /// </summary>
        private TextContentModel GetModel(TextContentType type)
        {
            if (modelMap.IsBlank())
            {
                mItemService.GetItemModels<TextContentModel>(SGItemType.TEXT_CONTENT)
                    .Stream().ForEach(model =>
                    {
                        if (!modelMap.ContainsKey(model.ContentType))
                        {
                            modelMap.Add(model.ContentType, model);
                        }
                    });
            }
            if (modelMap.ContainsKey(type))
            {
                return modelMap[type];
            }
            else
            {
                if (CommonExtensions.GetValues<TextContentType>().Stream().MatchAny(i => i == type))
                {
                    ShowError( "指定模型不存在:" + type.GetName() + "(找策划配好配置表)");
                }
                else
                {
                    ShowError( "指定模型不存在:" + type.GetName() + "(重新生成枚举TextContentType)");
                }
                return modelMap[TextContentType.NORMAL];
            }
        }

        /// <summary>
        /// Mail content is left empty here; GetMailContent produces the body separately.
        /// </summary>
        public TextContent GetMailTextContent(MailDTO dto)
        {
            TextContentModel model = GetModel(dto.title.contentType.ToEnum<TextContentType>());
            return new TextContent(model, GetMailTitle(dto, model), string.Empty);
        }
        /// <summary>
        /// NORMAL mail uses the server's title text, or the localized MAIL_EMPTY_TITLE when that
        /// text is blank. Other types fill the configured title template from the title's
        /// attributes.
        /// </summary>
        private string GetMailTitle(MailDTO dto, TextContentModel model)
        {
            if (IsNormalContentType(model.ContentType))
            {
                if (dto.title.title.IsNotBlank())
                {
                    return dto.title.title;
                }
                return "MAIL_EMPTY_TITLE".GetLan();
            }
            return GetFormatConfigTitleByParam(model, dto.title.attributeList);
        }

        /// <summary>
        /// NORMAL mail returns the server's content as is; other types fill the configured content
        /// template from the content's attributes.
        /// </summary>
        public string GetMailContent(MailDTO dto)
        {
            TextContentModel model = GetModel(dto.content.contentType.ToEnum<TextContentType>());
            if (IsNormalContentType(model.ContentType))
            {
                return dto.content.content;
            }
            return GetFormatConfigContentByParam(model, dto.content.attributeList);
        }

        /// <summary>
        /// Matches the enum's integer value against each attribute's key and skips null entries.
        /// Returns the first match, or null when none matches.
        /// </summary>
        private TextAttributeDTO GetAttributeDTO(IList<TextAttributeDTO> attrDTOList,TextParamAttribute key)
        {
            var optional = attrDTOList.Stream().Filter(attrDTO => attrDTO.IsNotNull() && attrDTO.key == key.ToInt()).GetFirst();
            if (optional.HasValue) { return optional.Value; }
            return null;
        }

        //战斗数据
        private TextBattleResultDTO GetTextBattleResultDTO(IList<TextAttributeDTO> attrDTOList)
        {
            return GetAttributeDTO(attrDTOList, TextParamAttribute.BATTLE_RESULT).battleResult;
        }

        private TextWorldBattleRecordDTO GetTextWorldBattleRecordDTO(IList<TextAttributeDTO> attrDTOList)
        {
            return GetAttributeDTO(attrDTOList, TextParamAttribute.WORLD_BATTLE_RECORD).worldBattleRecord;
        }

        //查探数据
        private TextReconnoitreReportDTO GetTextReconnoitreReportDTO(IList<TextAttributeDTO> attrDTOList)
        {
            return GetAttributeDTO(attrDTOList, TextParamAttribute.RECONNOITRE_REPORT).reconnoitreReport;
        }

        //领地数据
        private TextCapitalSharesDTO GetTextCityOccupyDTO(IList<TextAttributeDTO> attrDTOList)
        {
            // The capital-shares attribute is optional here, so a missing one yields null instead
            // of a dereference.
            var dto = GetAttributeDTO(attrDTOList, TextParamAttribute.CAPITAL_SHARES);
            return dto.IsNotNull() ? dto.capitalShares : null;
        }

        //分享邮件数据
        private TextShareMailDTO GetTextShareMailDTO(IList<TextAttributeDTO> attrDTOList)
        {
            var dto = GetAttributeDTO(attrDTOList, TextParamAttribute.SHARE_MAIL);
            return dto.IsNotNull() ? dto.shareMail : null;
        }
        /// <summary>
        /// Returns the report object for report-style content types and null for every other type.
        /// The rob-city, rob-mine and city-occupy types all share CreateRobBattleReport, which
        /// takes the world battle record, the battle result and the optional capital shares.
        /// </summary>
        public object GetTextData(IList<TextAttributeDTO> attrDTOList, TextContentType type)
        {
            TextContentModel model = GetModel(type);
            if (model.IsNotNull())
            {
                if (model.IsColiseumBattle)
                {
                    return mReportService.CreateColiseumReport(GetTextBattleResultDTO(attrDTOList));//生成竞技场战报
                }
                if (model.IsRobCityBattle || model.IsRobMineBattle || model.IsCityOccupy)
                {
                    return mReportService.CreateRobBattleReport(GetTextWorldBattleRecordDTO(attrDTOList), GetTextBattleResultDTO(attrDTOList), GetTextCityOccupyDTO(attrDTOList));//生成国战掠夺占领战报 
                }
                if (model.IsDetect)
                {
                    return mReportService.CreateDetectReport(GetTextReconnoitreReportDTO(attrDTOList));//生成查探战报
                }
            }
            return null;
        }


        /// <summary>
        /// The title depends only on the chat DTO and channel, while the content also depends on
        /// the resolved model.
        /// </summary>
        public TextContent GetChatTextContent(ChatDTO dto, ChatChannelType channelType)
        {
            TextContentModel model = GetModel(dto.contentType.ToEnum<TextContentType>());
            return new TextContent(model, GetChatTitle(dto, channelType), GetChatContent(dto, model));
        }

        /// <summary>
        /// For non-NORMAL chat, a share-mail attribute takes priority over the normal template. In
        /// that case the text is the shared mail's title, built from the mail title's own
        /// attributes, plus a report link when the model is a report.
        /// </summary>
        private string GetChatContent(ChatDTO dto, TextContentModel model)
        {
            if (IsNormalContentType(model.ContentType))
            {
                return dto.content;
            }
            //分享邮件比较特殊,单独处理
            TextShareMailDTO shareMailDTO = GetTextShareMailDTO(dto.attributeList);
            if (shareMailDTO.IsNotNull())
            {
                string content = GetFormatConfigTitleByParam(model, shareMailDTO.mailTitle.attributeList);
                
                if (model.IsReport) {
                    content += TextUtil.CombineReportLink(OperationType.REPORT.GetName(), shareMailDTO.mailBoxType, shareMailDTO.mailID, dto.speakerID);
                }
                
                return content;
            }
            return GetFormatConfigContentByParam(model, dto.attributeList);
        }

        /// <summary>
        /// NOTICE channels get a fixed red localized title. Otherwise the title is office name,
        /// speaker name and VIP level. An office value of zero or below is shown as office 1. In
        /// the LEGION channel, the office is replaced by the legion position name, or by nothing
        /// when the position is NONE.
        /// </summary>
        private string GetChatTitle(ChatDTO dto, ChatChannelType channelType)
        {
            if (channelType == ChatChannelType.NOTICE)
            {
                return "CHAT_VIEW_NOTICE_CHAT_TITLE".GetLan().FormatRed();
            }
            string officeName = mPlayerService.GetOfficeModel(dto.office <= 0 ? 1.ToEnum<OfficeType>() : dto.office.ToEnum<OfficeType>()).Name.AppendBlank(1);
            LegionPosition position = dto.legionPosition.ToEnum<LegionPosition>();
            if (channelType == ChatChannelType.LEGION)
            {
                officeName = string.Empty;
                if (position != LegionPosition.NONE)
                {
                    officeName = position.GetLegionPositionName().AppendBlank(1);
                }
            }
            
            string result = officeName.FormatGreen().Append(dto.speakerName).AppendBlank(1).Append(dto.speakerVipLevel.FormatVIP().FormatColor(Color.yellow));
            // For the local player's own messages, the PERSON channel shows a localized
            // private-chat title filled with the player name from the first attribute. Other
            // channels reverse the order to VIP, name, then office.
            if (mPlayerService.Player.CheckMySelf(dto.speakerID))
            {
                if (channelType == ChatChannelType.PERSON)
                {
                    result =
                        "CHAT_VIEW_MY_PRIVATE_CHAT_TITLE".GetLan().Formatx(dto.attributeList.Stream().GetFirst().Value.player.playerName);
                }
                else
                {
                    result = dto.speakerVipLevel.FormatVIP().FormatColor(Color.yellow).AppendBlank(1).Append(dto.speakerName).AppendBlank(1).Append(officeName.FormatGreen());
                }
            }
            return result;
        }


        /// <summary>
        /// When the model declares title parameters, the values are extracted by key path,
        /// transformed by type and applied to the title template in order. Otherwise the template
        /// is returned as is.
        /// </summary>
        private string GetFormatConfigTitleByParam(TextContentModel model,IList<TextAttributeDTO> dtoList)
        {
            if (model.HasTitleParam)
            {
                return model.Title.Formatx(TransformParamList(ExtractParamList(dtoList, model.ContentType, model.TitleParamKeyList).ToList(),
                    model.ContentType, model.TitleTransformParamList).ToArray());
            }
            return model.Title;
        }
        private string GetFormatConfigContentByParam(TextContentModel model, IList<TextAttributeDTO> dtoList)
        {
            if (model.HasContentParam)
            {
                return model.Content.Formatx(TransformParamList(ExtractParamList(dtoList, model.ContentType, model.ContentParamKeyList).ToList(),
                    model.ContentType, model.ContentTransformParamList).ToArray());
            }
            return model.Content;
        }



        /// <summary>
        /// Pairs each raw value with the transform at the same index. When either list is blank, or
        /// their counts differ (for example 3 values against 2 types), it logs an error and formats
        /// every value as REMAIN, so the template still gets one string per value.
        /// </summary>
        private Stream<string> TransformParamList(IList<object> rawParamList, TextContentType type, IList<TransformTextParamType> typeList)
        {
            if (rawParamList.IsBlank() || typeList.IsBlank())
            {
                ShowError("指定类型转换参数不存在:" + type.GetName() + "(找策划配好TextContentValues)");
                return rawParamList.Stream().Map(param => TransformRawParam(TransformTextParamType.REMAIN, param));
            }
            if (rawParamList.Count != typeList.Count)
            {
                ShowError("指定类型转换参数个数与转换个数不相同:" + type.GetName() + "(找策划配好TextContentValues)");
                return rawParamList.Stream().Map(param => TransformRawParam(TransformTextParamType.REMAIN, param));
            }

            // IntEnumeration(0, Count - 1) yields every index from 0 to Count - 1; for Count 3
            // that is 0, 1, 2.
            return IntEnumeration(0, rawParamList.Count-1).Stream().Map(i=>TransformRawParam(typeList[i], rawParamList[i]));
        }


        /// <summary>
        /// Yields the inclusive range between from and to, stepping by +1 or -1: (3, 1) yields 3,
        /// 2, 1. The equal case returns early, which also keeps dir from dividing by a zero length.
        /// </summary>
        private IEnumerable<int> IntEnumeration(int from,int to)
        {
            if (from == to)
            {
                yield return from;
                yield break;
            }
            int length = to - from;
            int dir = length / Mathf.Abs(length);
            for (int i = 0; i < Mathf.Abs(length) + 1; i++)
            {
                yield return from + dir * i;
            }
        }

        /// <summary>
        /// A blank key list logs an error and yields no values. Otherwise each comma-separated path
        /// becomes one raw parameter, in order.
        /// </summary>
        private Stream<object> ExtractParamList(IList<TextAttributeDTO> dtoList,TextContentType type,string formatStr)
        {
            if (formatStr.IsBlank())
            {
                ShowError("指定类型参数不存在:" + type.GetName() + "(找策划配好TextContentValues)");
                return Stream<object>.Of();
            }
            return formatStr.SplitByChar(',').Stream().Map(str => ExtractRawParam(dtoList,str));
        }

        /// <summary>
        /// A path looks like "KEY|a|0". The first segment names a TextParamAttribute, and the first
        /// attribute with that key is selected. Each later segment reads a public field by name, or
        /// a list element by index, from the previous result. A null in the middle of the path logs
        /// an error and stops early, so the null is returned. A null at the final segment is
        /// returned without an error.
        /// </summary>
        private object ExtractRawParam(IList<TextAttributeDTO> dtoList, string formatStr)
        {
            object result = dtoList;
            string[] strs = formatStr.Split('|');
            int index = 0;
            if (strs.IsNotBlank())
            {
                string dtoKey = strs[index++];
                result = dtoList.Stream().Filter(dto=> {
                    // An unknown attribute name logs an error once per DTO checked and matches
                    // nothing.
                    if (CommonExtensions.GetValues<TextParamAttribute>().Stream().MatchAny(i => i.GetName() == dtoKey))
                    {
                        return dtoKey.ToEnum<TextParamAttribute>().ToInt() == dto.key;
                    }
                    ShowError("不存在此TextParamAttribute类型{0},找策划配好", dtoKey);
                    return false;
                }).GetFirst().Value;
            }
            while (index < strs.Length)
            {
                string key = strs[index++];
                result = GetValueByKey(result, key);
                if (result.IsNull() && index < strs.Length)
                {
                    ShowError("从{0}获取{1}参数为空,策划去找阿杰教配", formatStr, key);
                    break;
                }
            }
            return result;
        }

        /// <summary>
        /// 通过key获取对应值
        /// </summary>
        /// <param name="obj"></param>
        /// <param name="key"></param>
        /// <returns></returns>
        static object GetValueByKey(object obj,string key)
        {
            if (obj.IsNull())
            {
                return null;
            }
            if (obj is IList)
            {
                return ((IList)obj)[Convert.ToInt32(key)];
            }
            FieldInfo field = obj.GetType().GetField(key);
            if (field.IsNotNull())
            {
                return field.GetValue(obj);
            }
            return null;
        }

        /// <summary>
        /// Null values, and any transform type not listed here, produce an empty string. Most
        /// branches colour the result green.
        /// </summary>
        string TransformRawParam(TransformTextParamType type,object param)
        {
            if (param.IsNotNull())
            {
                switch (type)
                {
                    case TransformTextParamType.REMAIN:
                        // Strings are coloured green, while other values are written with ToString
                        // and no colour.
                        if (param is string)
                        {
                            return ((string)param).FormatGreen();
                        }
                        return param.IsNotNull() ? param.ToString() : string.Empty;
                    // Looks up the item by ID and colours its name by the item's quality. An ID of
                    // zero or below logs an error and yields an empty string.
                    case TransformTextParamType.ITEM_NAME:
                        int itemID = Convert.ToInt32(param);
                        if (itemID > 0)
                        {
                            ItemModel itemModel = mItemService.GetItemModel<ItemModel>(itemID);
                            return itemModel.Name.FormatColor(Qualitys.GetColor(CommonExtensions.GetQuality(itemModel)));
                        }
                        this.Error("邮件参数不正确 -> ItemID为{0}", itemID);
                        return string.Empty;
                    case TransformTextParamType.LEGION_POSITION:
                        return Convert.ToInt32(param).ToEnum<LegionPosition>().GetLegionPositionName().FormatGreen();
                    case TransformTextParamType.LEVEL:
                        return Convert.ToInt64(param).FormatLevel(false).FormatGreen();
                    case TransformTextParamType.NPC_NAME:
                        return NpcUtil.GetName(string.Empty, Convert.ToString(param)).FormatGreen();
                    case TransformTextParamType.PERCENT:
                        // The raw value is divided by 100 before percent formatting, so 2550
                        // becomes 25.5.
                        return (Convert.ToDouble(param) / 100d).ToString().FormatPercent().FormatGreen();
                    // Shows the count of the gift item's first award. A non-positive ID, or a gift
                    // with no awards, logs an error and yields an empty string.
                    case TransformTextParamType.GIFT_AWARD_NUM:
                        int giftId = Convert.ToInt32(param);
                        if (giftId > 0)
                        {
                            ItemModel giftModel = mItemService.GetItemModel<ItemModel>(giftId);
                            if (giftModel.Awards.IsNotBlank())
                            {
                                return giftModel.Awards[0].CountNumber(giftModel).ToString().FormatGreen();
                            }
                        }
                        this.Error("邮件参数不正确 -> 礼包ItemID为{0}", giftId);
                        return string.Empty;
                }
            }
            return string.Empty;
        }
        /// <summary>
        /// The service needs no startup work; its model cache is filled lazily in GetModel.
        /// </summary>
        protected override IEnumerator<Yieldable> Start()
        {
            yield break;
        }

        protected override void Stop()
        {
        }

        void ShowError(string message, params object[] args)
        {
            this.Error(message, args);
        }

    }
}
