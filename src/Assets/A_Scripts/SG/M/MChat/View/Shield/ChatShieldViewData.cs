/*
 * Holds the blocked-player panel's state: a localized title, the count text NumStr and the
 * PlayerList rows, all filled by ChatShieldPresenter.
 */
using FF.Event.Observable;
using FF.Drawing;
using FF.Event;
using FF.Lifecycle;
using Assets.Src.Core.Framework;
using FF.IOC.Injection;
using FF.Common;
using FF.Event.EventArg;
using Assets.Src.SG.System.Domain;
using Assets.Src.SG.M.MChat.Domain;
using Assets.Src.SG.M.MCommon.ScrollView;
using Assets.Src.SG.Server.Enum;
using FF.Mapper;
using Assets.Src.SG.M.MDataMapping;
using Assets.Src.SG.Server.Model;
using Assets.Src.SG.M.MPlayer;
using Assets.Src.SG.System;
using Assets.Src.SG.System.Visual;
using Raltefen.Event;

namespace Assets.Src.SG.M.MChat.View.Shield
{
	internal class ChatShieldViewData : BasicPanelViewData
	{
		public ObsVal<string> NumStr { get; private set; }

		public ListViewData<ChatShieldPlayerViewData> PlayerList { get; private set; }

		public ChatShieldViewData()
		{
		}

		/// <summary>
		/// NumStr stays empty and PlayerList has no rows until the first OnShieldListChanged.
		/// </summary>
		protected override void Init()
		{
			Title.Value = "CHAT_SHIELD_VIEW_TITLE".GetLan();

			NumStr = this.NewVal<string>(string.Empty);
			PlayerList = this.NewData<ListViewData<ChatShieldPlayerViewData>>();
		}
	}
}
