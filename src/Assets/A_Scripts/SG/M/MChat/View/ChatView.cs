/*
 * Loads the chat panel prefab, binds it to ChatViewData and routes UI events to ChatPresenter.
 * Clicks are told apart by each handler's ElementName filter. Tab selection, scroll-to-end and
 * link clicks go straight to the presenter. Enter and exit animate the container, while pause and
 * continue only toggle the loaded panel object.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Assets.Src.Core;
using Assets.Src.Core.Common;
using Assets.Src.Core.Framework;
using Assets.Src.SG.M.MCommon.ScrollView;
using Assets.Src.SG.System;
using Assets.Src.SG.System.Visual;
using FF.Event;
using FF.Event.Observable;
using FF.IOC;
using FF.IOC.Injection;
using FF.Worker;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Assets.Src.SG.M.MChat.Domain;
using Assets.Src.SG.Server.Enum;
using Assets.Src.SG.M.MLegion;
using Assets.Src.SG.M.MBuilding;
using Assets.Src.SG.M.MBuilding.Domain;

namespace Assets.Src.SG.M.MChat.View
{
	internal class ChatView : BasicPanelView<ChatPresenter>
	{
		protected override ObsVal<string> PanelTitle
		{
			get 
			{
				return mViewData.Title;
			}
		}

		[InjectAttribute(false)]
		private ChatViewData mViewData;

		[InjectAttribute(false)]
		private Assets.Src.SG.M.MLegion.LegionService mLegionService;
		[InjectAttribute(false)]
		private Assets.Src.SG.M.MBuilding.BuildingService mBuildingService;
		[InjectAttribute(false)]
		private Assets.Src.SG.System.ItemService mItemService;

		private GameObject mPanel;

		public ChatView()
		{
		}

		protected override IEnumerator<Yieldable> DoEnterPanel(object[] args)
		{
			yield return Container.Appear();
		}

		protected override void DoContinuePanel()
		{
			mPanel.SetActive(true);
		}

		protected override IEnumerator<Yieldable> DoExitPanel()
		{
			yield return Container.Disappear();
		}

		protected override IEnumerator<Yieldable> DoLoadPanel(object[] args)
		{
			var mGhost = NewResGhost();

			yield return ResService.LoadPrefab("chat/prefab/chatpanel", 
				"ChatPanel", 
				mGhost,
				Container,
				true);

			// mPanel is set only after the prefab load finishes, and DoPausePanel and
			// DoContinuePanel depend on it.
			mPanel = mGhost.AsPrefab();

			mPanel.GetComponent<ChatPanel>().BindData(mViewData);

			// Runs before a tab is selected, and the LEGION tab's CanSelect follows HasLegion.
			// Without a legion, the BUILDING_OPEN_NORMAL check runs on the first legion-type
			// building, with the imperial city building passed as "imperialCity". That check picks
			// the message: the player level requirement if it is not met, the legion introduction
			// if the join award was not gained, and otherwise a plain no-legion prompt.
			UIEvent.onTabWillSelect.AddHandler((element, index) =>
			{
				if(ChatUtil.ChannelTypeList[index] == ChatChannelType.LEGION)
				{
					mViewData.Tabbar.TabList[index].CanSelect.Value = mLegionService.HasLegion;
					if(!mLegionService.HasLegion)
					{
						//legion
						var legion = mBuildingService.GetBuildings()
							.Filter((b) => b.TypeModel.Type == BuildingType.LEGION)
							.GetFirst().Value;
						//imperial
						var imperial = mBuildingService.GetBuilding((int)Assets.Src.Core.Common.Local.Ins["BUILDING_IMPERIAL_CITY_ITMEID"]);
						var result = mItemService.TryToDoAction (Assets.Src.Core.Framework.Domain.LocalAction.BUILDING_OPEN_NORMAL, 
							legion.Model,
							new Dictionary<string, object> {
								{"imperialCity", imperial},
							});
						var playerLevelDR = result.GetDemandResult (SGDemandType.PLAYER_LEVEL_GE);
						if(!playerLevelDR.Satisfied)
						{
							ViewFacade.OpenPrompt("BUILDING_OPEN_PLAYER_LEVEL_TIP".GetLan().Formatx(playerLevelDR.ExpectValue, legion.Name));
						}
						else if(!mLegionService.JoinAwardGained)
						{
							ViewFacade.OpenLegionIntroduction();
						}
						else
						{
							ViewFacade.OpenPrompt("CHAT_VIEW_NO_LEGION_PROMPT".GetLan());
						}
					}
				}
			});

			UIEvent.onTabSelected.AddHandler((element, index) =>
			{
				Presenter.SelectTab(index);
			});

			UIEvent.onClick.AddHandler(() =>
			{
				Presenter.Send();
			})
			.Filter((catcher) => catcher.ElementName == "SendBtn");

			// Head clicks open the speaker's player info, except on the NOTICE channel, where they
			// do nothing.
			UIEvent.onClick.AddHandler((element, data) =>
			{
				if(element.GetData<ChatInfoViewData>().ChannelType.Value == ChatChannelType.NOTICE)
				{
					return;
				}

				ViewFacade.OpenCommonPlayerInfo (element.GetData<ChatInfoViewData>().SpeakerID, PlayerInfoOpenType.CHAT);
			})
			.Filter((catcher) => catcher.ElementName == "Head");

			UIEvent.onClick.AddHandler(() =>
			{
				ViewFacade.OpenShield();
			})
			.Filter((catcher) => catcher.ElementName == "ShieldBtn");

			UIEvent.onClick.AddHandler(() =>
			{
				// Toggles the face panel. Presenter.SelectFace closes it again after a face is
				// picked.
				mViewData.ShowFacePanel.Value = !mViewData.ShowFacePanel.Value;
			})
			.Filter((catcher) => catcher.ElementName == "SelectFaceBtn");

			UIEvent.onClick.AddHandler((element) =>
			{
				Presenter.SelectFace(element.GetData<ChatFaceViewData>());
			})
			.Filter((catcher) => 
			{
				return catcher.ElementName == "ChatFace";
			});

			// Each scroll-to-end asks the presenter to merge newer messages. This does nothing
			// when the channel has none.
			UIEvent.onScrollToEnd.AddHandler((element, value) =>
			{
				Presenter.GetMoreChatInfo();
			});

			UIEvent.onHrefClick.AddHandler((element, paramList, vd) =>
			{
				Presenter.OnHrefClick(paramList, (ChatInfoViewData)vd);
			});
		}

		protected override void DoPausePanel()
		{
			mPanel.SetActive(false);
		}

		protected override void DoUnloadPanel()
		{

		}
	}
}
