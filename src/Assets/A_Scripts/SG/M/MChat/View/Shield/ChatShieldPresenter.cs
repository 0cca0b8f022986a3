/*
 * Fills the blocked-player view from ChatService. Activation subscribes to OnShieldListChanged and
 * then asks for the shield info. Each change event rewrites the count text and the row list.
 * Subscribing first lets an event raised during the request reach the handler.
 */
using System;
using FF.Event.Observable;
using FF.IOC.Injection;
using Assets.Src.Core.Framework;
using FF.Worker;
using FF.Event;
using Assets.Src.Core.Common;
using Assets.Src.SG.M.MCommon.ScrollView;
using Assets.Src.SG.M.MChat.Domain;
using Assets.Src.SG.System;
using Assets.Src.SG.System.Visual;

namespace Assets.Src.SG.M.MChat.View.Shield
{
	internal class ChatShieldPresenter : Presenter
	{
		[InjectAttribute(false)]
		private ChatShieldViewData mViewData;
		[InjectAttribute(false)]
		private ChatService mChatService;

		[InjectAttribute(false)]
		private ChatEventGroup mChatEventGroup;

		public ChatShieldPresenter()
		{
		}

		public override void OnViewActivate()
		{
			base.OnViewActivate();

			mChatEventGroup.OnShieldListChanged.AddHandler(OnShieldListChanged);

			mChatService.GetShieldInfo();
		}

		private void OnShieldListChanged()
		{
			// The count text uses the current list size and MaxShieldNum.
			mViewData.NumStr.Value = ((string)Assets.Src.Core.Common.Local.Ins["CHAT_SHIELD_VIEW_SHIELD_NUM"]).Formatx(mChatService.ShieldList.Count, mChatService.MaxShieldNum);

			mViewData.PlayerList.RefreshDataList(mChatService.ShieldList, UpdateShield);
		}

		private void UpdateShield(ChatShieldPlayerViewData vd, ChatSpeaker player)
		{
			vd.Update(player);
		}

		/// <summary>
		/// Only asks the service to remove the player. The rows change when OnShieldListChanged
		/// fires.
		/// </summary>
		public void RemoveShield(ChatShieldPlayerViewData vd)
		{
			mChatService.RemoveShield(vd.ID, vd.Name);
		}

		public override void OnViewDeactivate()
		{
			base.OnViewDeactivate();
			mChatEventGroup.OnShieldListChanged.RemoveHandler(OnShieldListChanged);
		}
	}
}
