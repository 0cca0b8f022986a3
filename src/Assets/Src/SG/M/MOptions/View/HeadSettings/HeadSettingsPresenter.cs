/*
 * Drives the head and pendant selection screen. On load it requests the head list, and once
 * onGetHeadSucc fires it applies the tab index it was opened with. The selected tab sets
 * mHeadType, which decides whether the plain head groups or the pendant selector get rebuilt,
 * which tree ResetSelectVD clears, and whether a pendant preview is shown. Clicking an opened item
 * stores it in mCurrHeadVD; the confirm button sends that item's ID to the service, and the
 * service's onHeadChanged event clears the selection, refreshes the preview and shows a prompt.
 */
using System.Collections.Generic;
using Assets.Src.Core.Common;
using Assets.Src.Core.Framework;
using Assets.Src.SG.M.MOptions.Domain;
using Assets.Src.SG.M.MOptions.View.HeadSettings;
using Assets.Src.SG.M.MPlayer;
using Assets.Src.SG.M.MPlayer.Domain;
using Assets.Src.SG.Server.Enum;
using Assets.Src.SG.System;
using FF.Event.Observable;
using FF.IOC.Injection;

namespace Assets.Src.SG.M.MOptions.View.HeadSettings
{
	internal class HeadSettingsPresenter : Presenter
	{
		[Inject(false)]
		private HeadSettingsViewData mViewData;
		[Inject(false)]
		private OptionsEventGroup mOEG;
		[Inject(false)]
		private OptionsService mOptionsService;
		[Inject(false)]
		private PlayerService mPlayerService;
		[Inject(false)]
		private ItemService mItemService;
		/// <summary>
		/// The last opened item the user picked; while it is null, ChangeHead does nothing.
		/// </summary>
		private HeadItemViewData mCurrHeadVD;
		/// <summary>
		/// The tab index from the load arguments, kept until the head list has arrived.
		/// </summary>
		private int mIndex;
		private HeadType mHeadType = HeadType.HEAD;

		public HeadSettingsPresenter()
		{
		}

		public override void OnViewLoad(params object[] args)
		{
			this.mOEG.onGetHeadSucc.AddHandler(this.OnGetHeadSuccHandler);
			this.mOEG.onHeadChanged.AddHandler(this.OnHeadChangedHandler);
		}

		public override void OnViewUnload()
		{
			// The handlers are removed here so that events raised after the view closes do not
			// reach this presenter.
			this.mOEG.onGetHeadSucc.RemoveHandler(this.OnGetHeadSuccHandler);
			this.mOEG.onHeadChanged.RemoveHandler(this.OnHeadChangedHandler);
		}

		public override void OnViewLoaded(params object[] args)
		{
			// args[0] must be an int; it is stored because the tabs are filled only after the list
			// request raises onGetHeadSucc.
			this.mIndex = (int)args[0];
			this.mOptionsService.GetHeadList();
		}

		private void OnGetHeadSuccHandler()
		{
			this.SelectTab(this.mIndex);
		}

		private void OnHeadChangedHandler()
		{
			this.ResetSelectVD();
			this.SetHeadPendant();
			this.ViewFacade.OpenPrompt(CommonExtensions.GetLan("HEAD_CHANGED_SUCC"));
		}

		/// <summary>
		/// Only pendant mode shows a preview: the player's head, plus the equipped pendant at its
		/// model's preview position when the player has one.
		/// </summary>
		private void SetHeadPendant()
		{
			this.ResetSelectVD();
			Player player = this.mPlayerService.Player;
			if (this.mHeadType == HeadType.HEAD_PENDANT)
			{
				HeadPendantSelectVD hpsVD = this.mViewData.HeadPendantSelect;
				hpsVD.HeadName.Value = player.Head.ToString();
				if (player.HasHeadPendant())
				{
					hpsVD.HeadPendant.Value = player.HeadPendant.ToString();
					hpsVD.HeadPendantPreviewPos.Value = this.mItemService.GetItemModel<HeadModel>(player.HeadPendant).PreviewPos;
				}
				hpsVD.ShowHeadPendant.Value = player.HasHeadPendant();
			}
		}

		public void SelectTab(int index)
		{
			this.mViewData.SelectTab(index);
			// The tab index is shifted by one to get the HeadType, so tab 0 becomes enum value 1
			// and tab 1 becomes value 2; the tab order must follow the enum.
			this.mHeadType = (HeadType)(index + 1);
			this.UpdateHeadList();
		}

		private void UpdateHeadList()
		{
			if (this.mHeadType == HeadType.HEAD)
			{
				this.mViewData.UpdateHeadSelectGroup(this.UpdateHeadSelectGroup);
			}
			else
			{
				this.SetHeadPendant();
				this.mViewData.HeadPendantSelect.UpdateHeadSelectGroup(this.UpdateHeadSelectGroup);
			}
		}

		private void UpdateHeadSelectGroup(HeadGroupViewData vd, HeadClassify classify)
		{
			// The title text is picked from both mHeadType and classify, giving four possible
			// keys.
			string titleText = string.Empty;
			if (this.mHeadType == HeadType.HEAD)
			{
				if (classify == HeadClassify.NORMAL)
				{
					titleText = (string)Local.Ins["HEAD_NORMAL_TITLE"];
				}
				else
				{
					titleText = (string)Local.Ins["HEAD_VIP_TITLE"];
				}
			}
			else if (classify == HeadClassify.NORMAL)
			{
				titleText = (string)Local.Ins["HEAD_PENDANT_TITLE"];
			}
			else
			{
				titleText = (string)Local.Ins["HEAD_PENDANT_VIP_TITLE"];
			}
			IList<Head> headList = this.mOptionsService.GetHeadList(this.mHeadType, classify);
			vd.UpdateHeadList(headList, this.UpdateHead);
			ObsList<HeadItemViewData> dataList = vd.HeadItemList.DataList;
			// The first item always shows the title; each later item shows it only when its
			// model's classify differs from the previous one. For example, NORMAL, NORMAL, VIP
			// gives true, false, true. Every item gets the same title text.
			for (int i = 0; i < dataList.Count; i++)
			{
				if (i > 0)
				{
					HeadModel preModel = dataList[i - 1].HeadModel.Value;
					HeadModel currModel = dataList[i].HeadModel.Value;
					dataList[i].IsShowTitle.Value = preModel.HeadClassify != currModel.HeadClassify;
				}
				else
				{
					dataList[i].IsShowTitle.Value = true;
				}
				dataList[i].Title.Value = titleText;
			}
		}

		private void UpdateHead(HeadItemViewData vd, Head head)
		{
			vd.HeadModel.Value = head.Model;
			vd.HeadName.Value = head.ItemID.ToString();
			vd.IsOpened.Value = head.Opened;
			// Heads that are not opened are drawn at half opacity, 0.5, instead of 1.
			vd.Alpha.Value = !head.Opened ? 0.5f : 1f;
			vd.HeadPos.Value = head.Model.HeadPos;
		}

		public void SetHeadItemView(HeadItemViewData vd)
		{
			if ((bool)vd.IsOpened)
			{
				this.mCurrHeadVD = vd;
				this.ResetSelectVD();
				vd.IsSelected.Value = true;
				if (this.mHeadType == HeadType.HEAD_PENDANT)
				{
					HeadPendantSelectVD hpsVD = this.mViewData.HeadPendantSelect;
					// A model ItemID of zero or less leaves the previous pendant name in place,
					// while the preview position and visibility still update.
					if (vd.HeadModel.Value.ItemID > 0)
					{
						hpsVD.HeadPendant.Value = vd.HeadModel.Value.ItemID.ToString();
					}
					hpsVD.HeadPendantPreviewPos.Value = vd.HeadModel.Value.PreviewPos;
					hpsVD.ShowHeadPendant.Value = true;
				}
			}
			else
			{
				// Unopened items are never selected or stored; the model's OpenDesc is shown as a
				// prompt instead.
				this.ViewFacade.OpenPrompt(vd.HeadModel.Value.OpenDesc);
			}
		}

		private void ResetSelectVD()
		{
			ObsList<HeadGroupViewData> vdList = this.mViewData.HeadSelectGroup.DataList;
			if (this.mHeadType == HeadType.HEAD_PENDANT)
			{
				vdList = this.mViewData.HeadPendantSelect.HeadSelectGroup.DataList;
			}
			foreach (HeadGroupViewData groupVD in vdList)
			{
				foreach (HeadItemViewData headVD in groupVD.HeadItemList.DataList)
				{
					headVD.IsSelected.Value = false;
				}
			}
		}

		public void ChangeHead()
		{
			if (this.mCurrHeadVD == null)
			{
				return;
			}
			HeadModel hModel = this.mCurrHeadVD.HeadModel.Value;
			// The service call follows the picked model's own HeadType, not the current tab.
			if (hModel.HeadType == HeadType.HEAD)
			{
				this.mOptionsService.ChangeHead(hModel.ItemID);
			}
			else
			{
				this.mOptionsService.ChangeHeadPendant(hModel.ItemID);
			}
		}
	}
}
