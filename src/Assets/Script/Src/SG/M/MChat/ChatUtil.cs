using System;
using System.Collections.Generic;
using Assets.Src.Core.Common;
using Assets.Src.SG.Server.Enum;
using FF.Common.Stream;
using Assets.Src.SG.M.MChat.Domain;
using Assets.Src.SG.Server.DTO;
using Assets.Src.SG.M.MTextContent.Domain;

namespace Assets.Src.SG.M.MChat
{
    class ChatUtil
    {
        private static IList<ChatChannelType> channelTypeList;

        public static readonly char FACE_PREFIX = '#';
        private static IList<string> FACE_WORD_LIST;
        private static IList<string> FACE_ICON_NAME_LIST;

        /// <summary>
        /// 获取频道类型列表
        /// </summary>
        /// <value>The channel type list.</value>
        public static IList<ChatChannelType> ChannelTypeList{
            get{
                if (channelTypeList.IsBlank()) {
                    channelTypeList = "CHAT_VIEW_TAB_CHANNEL_TYPE_LIST".GetLan().SplitByChar(',')
                        .Stream().Map<ChatChannelType>(CommonExtensions.ToEnum<ChatChannelType>).ToList();
                }
                return channelTypeList;
            }
        }

        /// <summary>
        /// 格式化聊天内容
        /// </summary>
        /// <returns>The chat content.</returns>
        /// <param name="info">Info.</param>
        public static string FormatChatContent(ChatInfo info){
            TextContent tc = info.TextContent;
            string content = tc.Content;
            if (tc.Model.HasNoticeLink) {
                content += TextUtil.CombineLink(info.TextContent.Model.NoticeLinkWord, tc.Model.ParamList.ToArray());
            }
            return FormatContent(content);
        }

        /// <summary>
        /// 格式化聊天内容（内部方法，聊天表情显示在合适位置）
        /// </summary>
        /// <returns>The content.</returns>
        /// <param name="content">Content.</param>
        private static string FormatContent(string content){
            string copy = content.Copy();
            string formatValue = string.Empty;
            if (copy.IsNotBlank()) {
                string[] splits = copy.Split(GetFaceWordList().Stream().ToArray(), StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < splits.Length; i++) {
                    string other = copy.Substring(0, copy.IndexOf(splits[i]));
                    formatValue = AddFace(formatValue, other);
                    copy = copy.Remove(0, copy.IndexOf(splits[i]));
                    if (FACE_WORD_LIST.Stream().MatchNone(delegate(string word) {
                        return copy.StartsWith(word);
                    })) {
                        formatValue = AddText(formatValue, splits[i]);
                        copy = copy.Remove(0, splits[i].Length);
                    }
                }
                if (copy.IsNotBlank()) {
                    formatValue = AddFace(formatValue, copy);
                }
            }
            return formatValue;
        }

        /// <summary>
        /// 添加文字
        /// </summary>
        /// <returns>The text.</returns>
        /// <param name="formatValue">Format value.</param>
        /// <param name="value">Value.</param>
        private static string AddText(string formatValue, string value){
            if (value.IsNotBlank()) {
                formatValue += value;
            }
            return formatValue;
        }

        /// <summary>
        /// 添加聊天表情
        /// </summary>
        /// <returns>The face.</returns>
        /// <param name="formatValue">Format value.</param>
        /// <param name="value">Value.</param>
        private static string AddFace(string formatValue, string value){
            if (value.IsNotBlank()) {
                value.Split(FACE_PREFIX).Stream().Filter(FFExtensions.IsNotBlank).ForEach(delegate(string faceWord) {
                    if (HasFace(faceWord.AppendAhead(FACE_PREFIX))) {
                        formatValue = formatValue.Append(ChatUtil.FormatFace(GetFaceIconName(faceWord.AppendAhead(FACE_PREFIX)), 0));
                    }else {
                        formatValue = AddText(formatValue, faceWord.AppendAhead(FACE_PREFIX));
                    }
                });
            }
            return formatValue;
        }

        /// <summary>
        /// 判断是否是聊天表情文字
        /// </summary>
        /// <returns><c>true</c>, if face was hased, <c>false</c> otherwise.</returns>
        /// <param name="faceWord">Face word.</param>
        public static bool HasFace(string faceWord){
            return FACE_WORD_LIST.Contains(faceWord);
        }

        /// <summary>
        /// 获取聊天表情名字
        /// </summary>
        /// <returns>The face icon name.</returns>
        /// <param name="faceWord">Face word.</param>
        public static string GetFaceIconName(string faceWord){
            if (FACE_ICON_NAME_LIST.IsBlank()) {
                FACE_ICON_NAME_LIST = "CHAT_VIEW_FACE_NAME_LIST".GetLan().SplitByChar(',');
            }
            return FACE_ICON_NAME_LIST[FACE_WORD_LIST.SearchIndex(delegate(string word) {
                return word == faceWord;
            })];
        }

        /// <summary>
        /// 获取聊天表情关键子列表
        /// </summary>
        /// <returns>The face word list.</returns>
        public static IList<string> GetFaceWordList(){
            if (FACE_WORD_LIST.IsBlank()) {
                FACE_WORD_LIST = "CHAT_VIEW_FACE_WORD_LIST".GetLan().SplitByChar(',')
                    .Stream().Map<string>(delegate(string word) {
                        return word.AppendAhead(FACE_PREFIX);
                    }).ToList();
            }
            return FACE_WORD_LIST;
        }

        /// <summary>
        /// 格式化聊天表情
        /// </summary>
        /// <returns>The face.</returns>
        /// <param name="spriteName">Sprite name.</param>
        /// <param name="size">Size.</param>
        public static string FormatFace(string spriteName, int size = 0){
            if (size == 0) {
                size = (int)Local.Ins["CHAT_VIEW_FACE_SIZE"];
            }
            return TextUtil.FormatSprite(spriteName, size);
        }

        /// <summary>
        /// 格式化提示框聊天内容
        /// </summary>
        /// <returns>The prompt content.</returns>
        public static string FormatPromptContent(ChatInfo info){
            return info.Speaker.Name.FormatGreen().Append(":").Append(ChatUtil.FormatChatContent(info));
        }

        /// <summary>
        /// 按聊天时间排序
        /// </summary>
        /// <returns>The chat.</returns>
        /// <param name="a">The alpha component.</param>
        /// <param name="b">The blue component.</param>
        public static int SortChat(ChatInfo a, ChatInfo b){
            if (a.Time > b.Time) {
                return 1;
            }else if (a.Time == b.Time) {
                return 0;
            }else {
                return -1;
            }
        }

        /// <summary>
        /// 是否需要对比聊天内容是否一样
        /// </summary>
        /// <returns><c>true</c>, if to check same was needed, <c>false</c> otherwise.</returns>
        /// <param name="type">Type.</param>
        public static bool NoNeedToCheckSame(ChatChannelType type){
            return ChatChannelType.NOTICE == type;
        }

        /// <summary>
        /// 已经相同的聊天内容
        /// </summary>
        /// <returns><c>true</c>, if same was containsed, <c>false</c> otherwise.</returns>
        /// <param name="list">List.</param>
        /// <param name="info">Info.</param>
        public static bool ContainSameChat(IList<ChatInfo> list, ChatInfo info){
            if (list.IsNotBlank()) {
                for (int i = list.Count - 1; i >= 0; i--) {
                    if (IsSameChat(list[i], info)) {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// 是否已经都有了相同的聊天内容
        /// </summary>
        /// <returns><c>true</c>, if same chat containsed was ared, <c>false</c> otherwise.</returns>
        /// <param name="list">List.</param>
        /// <param name="dto">Dto.</param>
        public static bool ContainSameChat(IList<ChatInfo> list, ChatDTO dto){
            if (list.IsNotBlank()) {
                for (int i = list.Count - 1; i >= 0; i--) {
                    if (IsSameChat(list[i], dto)) {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// 是否是相同的聊天内容
        /// </summary>
        /// <returns><c>true</c>, if same chat was ared, <c>false</c> otherwise.</returns>
        /// <param name="a">The alpha component.</param>
        /// <param name="b">The blue component.</param>
        public static bool IsSameChat(ChatInfo a, ChatInfo b){
            return a.Speaker.ID == b.Speaker.ID && a.Time == b.Time;
        }
        
        /// <summary>
        /// 是否是相同的聊天内容
        /// </summary>
        /// <returns><c>true</c>, if same chat was ared, <c>false</c> otherwise.</returns>
        /// <param name="info">Info.</param>
        /// <param name="dto">Dto.</param>
        public static bool IsSameChat(ChatInfo info, ChatDTO dto){
            return info.Speaker.ID == dto.speakerID && info.Time == dto.time;
        }

        /// <summary>
        /// 是否是聊天表情
        /// </summary>
        /// <returns><c>true</c>, if face was ared, <c>false</c> otherwise.</returns>
        /// <param name="info">Info.</param>
        public static bool IsFace(ChatInfo info){
            return GetFaceWordList().Contains(info.TextContent.Content);
        }

        /// <summary>
        /// 获取内容框最大宽度
        /// </summary>
        /// <returns>The content max width.</returns>
        public static int GetContentMaxWidth(){
            return (int)Local.Ins["CHAT_VIEW_CHAT_CONTENT_MAX_WIDTH"];
        }

        /// <summary>
        /// 获取内容框最小高度
        /// </summary>
        /// <returns>The content minimum height.</returns>
        public static int GetContentMinHeight(){
            return (int)Local.Ins["CHAT_VIEW_CHAT_CONTENT_MIN_HEIGHT"];
        }

        /// <summary>
        /// 获取内容框行高
        /// </summary>
        /// <returns>The content line height.</returns>
        public static int GetContentLineHeight(){
            return (int)Local.Ins["CHAT_VIEW_CHAT_CONTENT_LINE_HEIGHT"];
        }

        /// <summary>
        /// 获取更新高度
        /// </summary>
        /// <returns>The content addition height.</returns>
        public static int GetContentAdditionHeight(){
            return (int)Local.Ins["CHAT_VIEW_CHAT_ITEM_ADDITION_HEIGHT"];           
        }

        /// <summary>
        /// 测试
        /// </summary>
        public static void TestChatContent(){
            "===============".Debug(FormatContent("监考老师的#大笑可视对讲"));
        }
    }
}
