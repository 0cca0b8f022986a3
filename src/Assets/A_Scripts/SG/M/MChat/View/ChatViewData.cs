/*
 * Keeps the chat panel's observable state: the selected channel, the name and content inputs, the
 * face panel flag and face list, and a message list and scroll value per channel. Both per-channel
 * maps are filled lazily by GetChatList and GetScrollValue. Any ChatChannelType gets its entry on
 * first access and the same instance after that.
 */
using System;
using Assets.Src.Core.Common;
using Assets.Src.Core.Framework;
using Assets.Src.SG.M.MCommon.ScrollView;
using Assets.Src.SG.Server.Enum;
using Assets.Src.SG.System;
using Assets.Src.SG.System.Visual;
using FF.Common;
using FF.Event;
using FF.Event.Observable;
using Assets.Src.SG.M.MChat.Domain;

namespace Assets.Src.SG.M.MChat.View
{
	internal class ChatViewData : BasicTabbarPanelViewData
	{
		public ObsVal<ChatChannelType> ChannelType { get; private set; }

		public ObsVal<bool> ShowNameInput { get; private set; }

		public ObsVal<string> NameInput { get; private set; }

		public ObsVal<string> ContentInput { get; private set; }

		public ObsVal<string> ShieldBtnText { get; private set; }

		public ObsVal<string> NewChatNumStr { get; private set; }

		public ObsVal<bool> ShowNewChatNum { get; private set; }

		public ObsVal<bool> ShowFacePanel { get; private set; }

		ObsDictionary<ChatChannelType, ListViewData<ChatInfoViewData>> ChatListMap { get; set; }

		ObsDictionary<ChatChannelType, ObsVal<float>> ScrollBarValueMap { get; set; }

		public ListViewData<ChatFaceViewData> FaceList { get; private set; }

		public ChatViewData()
		{
		}

		protected override void Init()
		{
			base.Init();

			Title.Value = "CHAT_VIEW_TITLE".GetLan();

			"CHAT_VIEW_TAB_LIST".GetLan().SplitByChar(',').Stream().ForEach((tab) => Tabbar.AddTab(tab));

			// The page count follows the tabs built from the comma-separated CHAT_VIEW_TAB_LIST
			// text. The presenter maps tab indexes through ChatUtil.ChannelTypeList, so both
			// orders must agree.
			ContentVisible.SetPageCount(Tabbar.TabList.Count);

			ChannelType = this.NewVal<ChatChannelType>(ChatChannelType.WORLD);
			ShowFacePanel = this.NewVal<bool>(false);
			ShowNameInput = this.NewVal<bool>(false);

			NameInput = this.NewVal<string>(string.Empty);
			ContentInput = this.NewVal<string>(string.Empty);

			ShieldBtnText = this.NewVal<string>("COMMON_SHIELD_BTN".GetLan());
			NewChatNumStr = this.NewVal<string>(string.Empty);
			ShowNewChatNum = this.NewVal<bool>(false);

			ChatListMap = this.NewDic<ChatChannelType, ListViewData<ChatInfoViewData>>();
			ScrollBarValueMap = this.NewDic<ChatChannelType, ObsVal<float>>();
			FaceList = this.NewData<ListViewData<ChatFaceViewData>>();
			// The face list is filled once here from ChatUtil.GetFaceWordList, and each entry is
			// updated from its word.
			FaceList.RefreshDataList(ChatUtil.GetFaceWordList(), (faceVD, word) => faceVD.Update(word));
		}

		public ListViewData<ChatInfoViewData> GetChatList(ChatChannelType type)
		{
			// A missing channel gets a new empty list, so callers never receive null for a known
			// type.
			if(!ChatListMap.ContainsKey(type))
			{
				ChatListMap.Add(type, this.NewData<ListViewData<ChatInfoViewData>>());
			}
			return ChatListMap[type];
		}

		public ObsVal<float> GetScrollValue(ChatChannelType type)
		{
			if(!ScrollBarValueMap.ContainsKey(type))
			{
				ScrollBarValueMap.Add(type, this.NewVal<float>(0));
			}
			return ScrollBarValueMap[type];
		}
	}
}
