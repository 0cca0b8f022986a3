/*
 * Presenter behind the grand council view. On load it fills the row list from the service's
 * entries, and on clicks it opens the view tied to the row's entry or an info panel. The enterable
 * flag on a row comes from IsMatchOpenLevel, while the open decision on click uses IsOpen; these
 * are separate checks.
 */
using FF.IOC.Injection;
using Assets.Src.SG.System;
using Assets.Src.SG.M.MGrandCouncil.Domain;
using Assets.Src.SG.M.MPlayer;
using Assets.Src.Core;
using Assets.Src.Core.Common;
using Assets.Src.SG.M.MLegion;

namespace Assets.Src.SG.M.MGrandCouncil.View
{
	class GrandCouncilPresenter: Assets.Src.Core.Framework.Presenter
	{
		[Inject(false)]
		private GrandCouncilViewData mViewData;

		[Inject(false)]
		private ViewService mViewService;

		[Inject(false)]
		private GrandCouncilService mGrandCouncilService;

		[Inject(false)]
		private PlayerService mPlayerService;

		[Inject(false)]
		private LegionService mLegionService;

		public override void OnViewLoaded(object[] args)
		{
			mViewData.UpdateGrandCouncilEntryItem(mGrandCouncilService.GetEntryList(), UpdateEntryItem);
		}

		void UpdateEntryItem(GrandCouncilEntryItemVD vd, GrandCouncilEntry entry)
		{
			vd.UpdateEntry(entry, mGrandCouncilService.IsMatchOpenLevel(entry.EntryType));
		}

		public void OpenView(GrandCouncilEntryItemVD vd)
		{
			var entry = vd.Entry.Value;

			if (mGrandCouncilService.IsOpen(entry.EntryType))
			{
				if (entry.EntryType == GrandCouncilEntryType.EQUIP_CAMPAIGN)						// 装备副本数据未同步，调用特定方法
				{
					ViewFacade.OpenEquipCampaignMap();
				}
				else if (entry.EntryType == GrandCouncilEntryType.LEGION_CAMPAIGN)
				{
					mViewService.OpenView(entry.ViewKey);
				}
				else if(entry.EntryType == GrandCouncilEntryType.GENERAL)
				{
					mViewService.OpenView(entry.ViewKey, 0);												// 默认会定位成第一个武将
				}
				else
				{
					// For other entries, a third parameter is passed to the view when one exists.
					// With fewer than three parameters, such as the single chapter name on the
					// campaign entry, the view opens with no argument.
					if (entry.ViewParams.Count > 2)															// 战役的地图ID被配在配置文件第三个参数
					{
						mViewService.OpenView(entry.ViewKey, entry.ViewParams[2]);
					}
					else
					{
						mViewService.OpenView(entry.ViewKey);
					}

				}
			}
			else
			{
				ViewFacade.OpenPrompt(vd.ClickDemandTip);
			}
		}

		public void OpenEntryInfo(string str)
		{
			ViewFacade.OpenCommonSADesc(str);
		}

	}
}
