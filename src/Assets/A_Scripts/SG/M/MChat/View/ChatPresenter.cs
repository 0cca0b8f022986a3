/*
 * Drives the chat panel. It turns tab choices, sends, scroll-to-end and link clicks from ChatView
 * into calls on ChatService and OperationService. It also copies the shown channel's messages into
 * the per-channel lists in ChatViewData. Activation subscribes to three ChatEventGroup events and
 * selects the stored channel tab, which starts the first refresh. Deactivation cancels any refresh
 * job and unsubscribes, so the two must stay paired. Each refresh runs as a Job built from
 * DoUpdateChannelVD, and updateJob together with canCancelUpdateJob decides whether a new request
 * replaces the running one.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using Assets.Src.Core.Common;
using System.Collections;
using FF.Worker;
using Assets.Src.Core.Framework;
using FF.IOC.Injection;
using Assets.Src.SG.System.Domain;
using Assets.Src.SG.M.MChat.Domain;
using Assets.Src.SG.Server.Enum;
using Assets.Src.SG.M.MCommon.ScrollView;
using Assets.Src.SG.M.MPlayer;

namespace Assets.Src.SG.M.MChat.View
{
	internal class ChatPresenter : Presenter
	{
		[InjectAttribute(false)]
		private ChatViewData mViewData;
		[InjectAttribute(false)]
		private ChatService mChatService;
		[InjectAttribute(false)]
		private PlayerService mPlayerService;
		[InjectAttribute(false)]
		private Assets.Src.SG.M.MLegion.LegionService mLegionService;
		[InjectAttribute(false)]
		private ChatEventGroup mChatEG;
		[InjectAttribute(false)]
		private Assets.Src.SG.M.MOperation.OperationService mOperationService;
		[InjectAttribute(false)]
		private Assets.Src.SG.M.MMail.MailService mMailService;
		[InjectAttribute(false)]
		private Assets.Src.SG.System.ItemService mItemService;

		private Job updateJob;

		private long lastUpdateTime = GameClock.GameTime;

		private bool canCancelUpdateJob = false;

		public ChatPresenter()
		{
		}

		/// <summary>
		/// The tab index is mapped through ChatUtil.ChannelTypeList, so tab order must match that
		/// list. Only the PERSON channel shows the target-name input, and every switch closes the
		/// face panel.
		/// </summary>
		public void SelectTab(int index)
		{
			mViewData.SelectTab(index);
			mViewData.ChannelType.Value = ChatUtil.ChannelTypeList[index];
			mViewData.ShowNameInput.Value = mViewData.ChannelType.Value == ChatChannelType.PERSON;
			mViewData.ShowFacePanel.Value = false;

			UpdateChannelVD();
		}

		private void SelectTab(ChatChannelType type)
		{
			SelectTab(ChatUtil.ChannelTypeList.IndexOf(type));
		}

		private void UpdateChannelVD()
		{
			// A new job starts only when there is no job, the last one finished, or
			// canCancelUpdateJob is true. A request that arrives while the flag is false is
			// dropped, not queued.
			if(updateJob.IsNull() || updateJob.Finished || canCancelUpdateJob)
			{
				CancelUpdateJob();
				updateJob = DoUpdateChannelVD().RunAsJob();
			}
		}

		private IEnumerator<Yieldable> DoUpdateChannelVD()
		{
			var showingChatList = mViewData.GetChatList((ChatChannelType)mViewData.ChannelType).ToList((cVD) => cVD.ChatInfo.Value);
			var chatList = GetNowChannel().ChatList;
			var newChatInfoList = chatList.Filter((chatInfo) => 
				!ChatUtil.ContainSameChat(showingChatList, chatInfo));

			// The flag is false during RefreshDataList, so an UpdateChannelVD call made in that
			// time cannot cancel the job while the list is half rebuilt.
			canCancelUpdateJob = false;
			mViewData.GetChatList((ChatChannelType)mViewData.ChannelType).RefreshDataList(chatList, UpdateChat);
			canCancelUpdateJob = true;

			// Entries whose ChatInfo is no longer in the channel's ChatList are removed, so the
			// shown list ends up matching the service list.
			mViewData.GetChatList((ChatChannelType)mViewData.ChannelType).RemoveWhere((chatVD) => 
				!ChatUtil.ContainSameChat(chatList, chatVD.ChatInfo.Value));

			yield break;
		}

		private void SetNewChatNum()
		{
			mViewData.ShowNewChatNum.Value = GetNowChannel().NewNum > 0;
			mViewData.NewChatNumStr.Value = GetNowChannel().NewNum.ToString();
		}

		private void UpdateChat(ChatInfoViewData vd, ChatInfo info)
		{
			// CheckMySelf marks the player's own messages. The pendant position comes from the
			// HeadModel found by the message's HeadPendant item, and is set only when
			// ShowHeadPendant is true.
			vd.Update(info, mPlayerService.Player.CheckMySelf(info.Speaker.ID));
			if(vd.ShowHeadPendant)
			{
				vd.HeadPendantPos.Value = mItemService.GetItemModel<Assets.Src.SG.M.MOptions.Domain.HeadModel>(info.HeadPendant).ChatPos;
			}
		}

		/// <summary>
		/// Blank content with sendFace false falls back to the typed ContentInput. A blank face
		/// word is not replaced and gets the blank prompt. Checks run in order: blank, channel
		/// cooldown, shield words, then PERSON routing. The first failure only shows a prompt.
		/// </summary>
		public void Send(string content = "", bool sendFace = false)
		{
			if(content.IsBlank() && !sendFace)
			{
				content = mViewData.ContentInput;
			}

			if(content.IsBlank())
			{
				ViewFacade.OpenPrompt("CHAT_VIEW_BLANK_CONTENT_PROMPT".GetLan());
			}
			else if(mChatService.CheckSpeakInCD(mViewData.ChannelType))
			{
				ViewFacade.OpenPrompt("CHAT_SPEAK_CD_PROMPT".GetLan());
			}
			else if(ShieldWordUtil.ContainShieldWord(content))
			{
				ViewFacade.OpenPrompt("COMMON_CONTAIN_SHIELD_WORD_PROMPT".GetLan());
			}
			else if(mViewData.ChannelType.Value == ChatChannelType.PERSON)
			{
				SpeakToOther(content, sendFace);
			}
			else
			{
				Speak(content, sendFace);
			}
		}

		/// <summary>
		/// Input is cleared only after typed text, so sending a face keeps any half-typed message.
		/// </summary>
		private void Speak(string content, bool sendFace)
		{
			mChatService.Speak(mViewData.ChannelType, content);

			if(!sendFace)
			{
				mViewData.ContentInput.Value = string.Empty;
			}
		}

		/// <summary>
		/// The target name must be neither blank nor the player's own name. Otherwise a prompt is
		/// shown and the input is kept.
		/// </summary>
		private void SpeakToOther(string content, bool sendFace)
		{
			if(mViewData.NameInput.Value.IsBlank())
			{
				ViewFacade.OpenPrompt("CHAT_VIEW_BLANK_NAME_PROMPT".GetLan());
			}
			else if(mViewData.NameInput.Value == mPlayerService.Player.Name)
			{
				ViewFacade.OpenPrompt("CHAT_VIEW_SPEAK_TO_SELF_PROMPT".GetLan());
			}
			else
			{
				mChatService.SpeakToOther(mViewData.NameInput, content);

				if(!sendFace)
				{
					mViewData.ContentInput.Value = string.Empty;
				}
			}
		}

		/// <summary>
		/// On the WORLD channel, new NOTICE messages also count. AddNewToOld then moves the new
		/// messages of both channels into their old lists before the refresh.
		/// </summary>
		public void GetMoreChatInfo()
		{
			if(GetNowChannel().HasNew || 
				(GetNowChannel().Model.ChannelType == ChatChannelType.WORLD &&
				mChatService.GetChannel(ChatChannelType.NOTICE).HasNew))
			{
				AddNewToOld();
				UpdateChannelVD();
			}
		}

		private void AddNewToOld()
		{
			if(GetNowChannel().Model.ChannelType == ChatChannelType.WORLD)
			{
				mChatService.GetChannel(ChatChannelType.NOTICE).AddNewToOld();
			}
			GetNowChannel().AddNewToOld();
		}

		private ChatChannel GetNowChannel()
		{
			return mChatService.GetChannel(mViewData.ChannelType);
		}

		/// <summary>
		/// Passes sendFace true, which skips the ContentInput fallback and leaves the input box
		/// unchanged.
		/// </summary>
		public void SelectFace(ChatFaceViewData vd)
		{
			mViewData.ShowFacePanel.Value = false;
			Send(vd.Word, true);
		}

		/// <summary>
		/// If the text model has a CHAT_LINK_OPEN plan, ItemService must satisfy it first. If it
		/// fails, the first unsatisfied demand's text is shown and nothing else runs. Notice links
		/// run the model's ParamList. Other links split paramStr on commas, so "a,b" gives
		/// ["a","b"], and the view closes when the second item equals the GO_TO_WORLD_POSITION
		/// name.
		/// </summary>
		public void OnHrefClick(string paramStr, ChatInfoViewData vd)
		{
			var textContent = vd.ChatInfo.Value.TextContent;
			if(textContent.Model.GetActionPlan(Assets.Src.Core.Framework.Domain.LocalAction.CHAT_LINK_OPEN).IsNotNull())
			{
				var result = mItemService.TryToDoAction(Assets.Src.Core.Framework.Domain.LocalAction.CHAT_LINK_OPEN, textContent.Model);
				if(!result.Satisfied)
				{
					ViewFacade.OpenPrompt(result.DemandResults
						.Stream()
						.Filter((i) => !i.Satisfied)
						.GetFirst().Value.GetNotSatisfyDemandDesc());
					return;
				}
			}

			if(textContent.Model.HasNoticeLink)
			{
				mOperationService.DoOperation(textContent.Model.ParamList);
			}
			else
			{
				var paramArr = paramStr.SplitByChar(',');
				mOperationService.DoOperation(paramArr);
				if(paramArr.Count > 1 && paramArr[1] == Assets.Src.SG.M.MMission.Domain.MissionLinkType.GO_TO_WORLD_POSITION.GetName())
				{
					CloseView();
				}
			}
		}

		/// <summary>
		/// args needs two items. args[0] is the ChatChannelType, and the text of args[1], when not
		/// blank, fills in the target name. The tab itself is selected in OnViewActivated.
		/// </summary>
		public override void OnViewEntered(object[] args)
		{
			base.OnViewEntered(args);

			mViewData.ContentVisible.SetPageCount(ChatUtil.ChannelTypeList.Count);

			mViewData.ChannelType.Value = (ChatChannelType)args[0];
			if(args[1].ToString().IsNotBlank())
			{
				mViewData.NameInput.Value = args[1].ToString();
			}

			InitFaceList();
		}

		private void InitFaceList()
		{
		}

		public override void OnViewActivated()
		{
			base.OnViewActivated();

			mChatEG.OnChannelChanged.AddHandler(OnChannelChanged);
			mChatEG.OnShowAllChatInfo.AddHandler(OnShowAllChatInfo);
			mChatEG.OnSpeakToPlayer.AddHandler(OnSpeakToPlayer);

			SelectTab(mViewData.ChannelType);
		}

		/// <summary>
		/// Events for other channels are ignored. Their lists are rebuilt when their tab is
		/// selected.
		/// </summary>
		private void OnChannelChanged(ChatService service, ChatChannelType type)
		{
			if(type == mViewData.ChannelType)
			{
				UpdateChannelVD();
			}
		}

		private void OnShowAllChatInfo(ChatService service, ChatChannelType type)
		{
			if(type == mViewData.ChannelType)
			{
				mViewData.GetScrollValue(type).Value = 0;
				UpdateChannelVD();
			}
		}

		/// <summary>
		/// Switches to the PERSON tab, which shows the name input, and fills the input with the
		/// given name.
		/// </summary>
		private void OnSpeakToPlayer(string playerName)
		{
			SelectTab(ChatChannelType.PERSON);
			mViewData.NameInput.Value = playerName;
		}

		public override void OnViewDeactivate()
		{
			base.OnViewDeactivate();
			CancelUpdateJob();
			mChatEG.OnChannelChanged.RemoveHandler(OnChannelChanged);
			mChatEG.OnShowAllChatInfo.RemoveHandler(OnShowAllChatInfo);
			mChatEG.OnSpeakToPlayer.RemoveHandler(OnSpeakToPlayer);
		}

		/// <summary>
		/// Clearing the reference lets UpdateChannelVD see that no job exists on the next request.
		/// </summary>
		private void CancelUpdateJob()
		{
			if(updateJob.IsNotNull())
			{
				updateJob.Cancel();
				updateJob = null;
			}
		}
	}
}
