/*
 * Loads the legion prefab, binds it to LegionViewData and turns each tapped element into a
 * LegionPresenter call, choosing the handler by the catcher's ElementName. The main tabs and the
 * info sub-tabs share onTabSelected and are told apart by element name. Row handlers cast
 * catcher.Data to that row's view-data type, so each named element must carry the matching type.
 * Pause and continue only toggle the panel object.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Assets.Src.Core;
using Assets.Src.Core.Common;
using Assets.Src.Core.Framework;
using Assets.Src.SG.System;
using Assets.Src.SG.Server.Enum;
using UnityEngine.EventSystems;
using FF.Event.Observable;
using FF.IOC.Injection;
using Assets.Src.SG.M.MMail.View;
using FF.Worker;

namespace Assets.Src.SG.M.MLegion.View
{
	internal class LegionView : BasicPanelView<LegionPresenter>
	{
		[Inject(false)]
		LegionViewData viewData;

		GameObject legionPanel;

		protected override FF.Event.Observable.ObsVal<string> PanelTitle
		{
			get
			{
				return viewData.Title;
			}
		}

		protected override void DoContinuePanel()
		{
			legionPanel.SetActive(true);
		}

		protected override void DoPausePanel()
		{
			legionPanel.SetActive(false);
		}

		protected override IEnumerator<Yieldable> DoEnterPanel(object[] args)
		{
			yield return this.Container.Appear();
		}

		protected override IEnumerator<Yieldable> DoExitPanel()
		{
			yield return this.Container.Disappear();
		}

		protected override IEnumerator<Yieldable> DoLoadPanel(object[] args)
		{
			var ghost = NewResGhost();
			yield return ResService.LoadPrefab("legion/prefab/legionpanel", "LegionPanel", ghost, Container, true);
			legionPanel = ghost.AsPrefab();
			// Info is updated before BindData, and both tab levels are selected after it. args[0]
			// picks the main tab, while the info sub-tab always starts at 0.
			Presenter.UpdateInfo();
			var panel = legionPanel.GetComponent<LegionPanel>();
			panel.BindData(viewData);
			Presenter.SelectTab((int)args[0]);

			Presenter.SelectInfoTab(0);
			// Without these ElementName filters, one tab change would call both SelectTab and
			// SelectInfoTab.
			UIEvent.onTabSelected
				.AddHandler((catcher, index) =>
				{
					Presenter.SelectTab(index);
				})
				.Filter(catcher => catcher.ElementName == "LegionTab");
			UIEvent.onTabSelected
				.AddHandler((catcher, index) =>
				{
					Presenter.SelectInfoTab(index);
				})
				.Filter(catcher => catcher.ElementName == "LegionInfoTab");
			this.UIEvent.onClick
			.AddHandler((catcher, eventData) =>{
				Presenter.LegionRecruit();
			})
			.Filter(catcher => catcher.ElementName == "RecruitBtn");
			this.UIEvent.onClick
			.AddHandler((catcher, eventData) =>{
				Presenter.ExitLegion();
			})
			.Filter(catcher => catcher.ElementName == "ExitBtn");
			this.UIEvent.onClick
			.AddHandler((catcher, eventData) =>{
				Presenter.EditLegionInfo();
			})
			.Filter(catcher => catcher.ElementName == "EditBtn");
			this.UIEvent.onClick
			.AddHandler((catcher, eventData) =>{
				Presenter.Chat();
			})
			.Filter(catcher => catcher.ElementName == "ChatBtn");
			this.UIEvent.onClick
			.AddHandler((catcher, eventData) =>{
				// Member and legion-list rows pass their whole Item to the presenter, not an ID.
				LegionMemberItemViewData data = (LegionMemberItemViewData)catcher.Data;
				Presenter.CheckLegionMemeber(data.Item);
			})
			.Filter(catcher => catcher.ElementName == "LegionMemberItem");
			this.UIEvent.onClick
			.AddHandler((catcher, eventData) =>{
				Presenter.SendMail2All();
			})
			.Filter(catcher => catcher.ElementName == "SendMailBtn");
			this.UIEvent.onClick
			.AddHandler((catcher, eventData) =>{
				// These buttons read the LegionApplicantItemViewData that
				// LegionApplicantItem.BindData attached to both of them, and pass the applicant's
				// PlayerID.
				LegionApplicantItemViewData data = (LegionApplicantItemViewData)catcher.Data;
				Presenter.AcceptApplicant(data.Applicant.PlayerID);
			})
			.Filter(catcher => catcher.ElementName == "AgreeBtn");
			this.UIEvent.onClick
			.AddHandler((catcher, eventData) =>{
				LegionApplicantItemViewData data = (LegionApplicantItemViewData)catcher.Data;
				Presenter.RejectApplicant(data.Applicant.PlayerID);
			})
			.Filter(catcher => catcher.ElementName == "RejectBtn");
			this.UIEvent.onClick
			.AddHandler((catcher, eventData) =>{
				Presenter.RejectAllApplicant();
			})
			.Filter(catcher => catcher.ElementName == "AllRejectBtn");
			this.UIEvent.onClick
			.AddHandler((catcher, eventData) =>{
				LegionFuncItemViewData data = (LegionFuncItemViewData)catcher.Data;
				// The function to open is identified by the icon's ItemID, cast to int.
				Presenter.OpenFunc((int)data.Icon.ItemID);
			})
			.Filter(catcher => catcher.ElementName == "OpentBtn");
			this.UIEvent.onClick
			.AddHandler((catcher, eventData) =>{
				LegionInfoItemViewData data = (LegionInfoItemViewData)catcher.Data;
				Presenter.CheckLegion(data.Item);
			})
			.Filter(catcher => catcher.ElementName == "LegionInfoItem");
			this.UIEvent.onClick
			.AddHandler((catcher, eventData) =>{
				Presenter.GetRank();
			})
			.Filter(catcher => catcher.ElementName == "NextBtn");
			this.UIEvent.onClick
			.AddHandler((catcher, eventData) =>{
				Presenter.Search();
			})
			.Filter(catcher => catcher.ElementName == "SearchBtn");
			this.UIEvent.onClick
			.AddHandler((catcher, eventData) =>{
				// Unlike the other rows, the mail button's data is read from its visual element
				// through GetVisualElement rather than from catcher.Data.
				Presenter.OpenMail(UnityExtensions.GetVisualElement(catcher).GetData<MailInfoViewData>().MailID);
			})
			.Filter(catcher => catcher.ElementName == "LegionMailInfoBtn");

		}

		protected override void DoUnloadPanel()
		{
		}
	}
}
