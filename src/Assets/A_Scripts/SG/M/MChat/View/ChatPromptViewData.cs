/*
 * Holds the observable text of a chat prompt. Update rebuilds PromptContent from a ChatInfo and
 * ignores null.
 */
using FF.Event.Observable;
using FF.Event;
using Assets.Src.Core.Framework;
using FF.IOC.Injection;
using FF.Common;
using Assets.Src.SG.System.Domain;
using Assets.Src.SG.M.MTextContent.Domain;
using Assets.Src.SG.M.MChat.Domain;
using Assets.Src.SG.M.MCommon.ScrollView;
using Assets.Src.SG.Server.Enum;
using Assets.Src.SG.M.MMission.Domain;

namespace Assets.Src.SG.M.MChat.View
{
	internal class ChatPromptViewData : ViewData
	{
		public ObsVal<string> PromptContent { get; private set; }

		public ObsVal<string> UnreadNumStr { get; private set; }

		public ObsVal<bool> ShowUnreadNum { get; private set; }

		public ChatPromptViewData()
		{
		}

		protected override void Init()
		{
			PromptContent = this.NewVal<string>(string.Empty);
			UnreadNumStr = this.NewVal<string>(string.Empty);
			ShowUnreadNum = this.NewVal<bool>(false);
		}

		/// <summary>
		/// A face message becomes the speaker's name formatted green, a colon, then the raw
		/// TextContent.Content. Other messages go through ChatUtil.FormatPromptContent. A null info
		/// keeps the previous text.
		/// </summary>
		public void Update(ChatInfo info)
		{
			if(info.IsNotNull())
			{
				if(ChatUtil.IsFace(info))
				{
					PromptContent.Value = info.Speaker.Name.FormatGreen() + ":" + info.TextContent.Content;
				}
				else
				{
					PromptContent.Value = ChatUtil.FormatPromptContent(info);
				}
			}
		}
	}
}
