/*
 * Turns service state into campaign view data. On activation it subscribes to
 * onLegionCampaignChanged and requests the campaign info. Each change reruns UpdateInfo, which
 * rebuilds the remaining-times text and the chapter entries. Chanllange opens a chapter map only
 * for a chapter that has Challange set.
 */
using FF.IOC.Injection;
using Assets.Src.Core.Framework;
using Assets.Src.SG.M.MResources;
using Assets.Src.SG.Server.Enum;
using Assets.Src.SG.M.MResources.Domain;
using UnityEngine;
using Assets.Src.SG.M.MLegionCampaign.Domain;

namespace Assets.Src.SG.M.MLegionCampaign.View
{
	internal class LegionCampaignPresenter : Presenter
	{
		[Inject(false)]
		private LegionCampaignViewData mLCVD;
		[Inject(false)]
		private ResourcesService mRS;
		[Inject(false)]
		private LegionCampaignService mLCS;
		[Inject(false)]
		private LegionCampaignEventGroup mLCEG;
		public void UpdateInfo()
		{
			Resource res = this.mRS.GetResource(ResourcesType.LEGION_CAMPAIGN_CHALLANGE_TIMES);
			string txt = res.Number + "/" + res.MaxNumber;
			// Any remaining times show green and zero shows red; for example 2/3 is green and 0/3
			// is red.
			if (res.Number > 0L)
			{
				txt = txt.FormatColor(Color.green);
			}
			else
			{
				txt = txt.FormatColor(Color.red);
			}
			mLCVD.RemainTimesText.Value = "LEGIONCAMPAIGN_LEGIONCAMPAIGNVIEW_REMAIN_TIMES".GetLan() + txt;
			mLCVD.LevelItemList.RefreshDataList<LegCampChapter>(this.mLCS.ChapterList, delegate(LegCamChapterItemViewData data, LegCampChapter chapter)
			{
				data.ItemID.Value = chapter.ItemID;
				data.BgName.Value = chapter.ItemID.ToString();
				data.Name.Value = chapter.Name;
				// A locked chapter sets only the red unlock description; its counts and award icon
				// are not written in this branch.
				if (chapter.Challange)
				{
					data.Desc.Value = chapter.Model.Desc;
					// Claimable awards are passed minus claimed, and pending levels are total
					// minus passed. For example, 5 passed, 3 claimed and 8 total give 2/5 and 3/8,
					// and the award icon shows.
					data.UndoAward.Value = "LEGIONCAMPAIGN_LEGIONCAMPAIGNVIEW_CAN_AWARD".GetLan() + (chapter.PassLevelsNum - chapter.GainLevelsNum) + "/" + chapter.PassLevelsNum;
					data.UndoLevel.Value = "LEGIONCAMPAIGN_LEGIONCAMPAIGNVIEW_UNDO_LEVEL".GetLan() + (chapter.TotalLevelsNum - chapter.PassLevelsNum) + "/" + chapter.TotalLevelsNum;
					if (chapter.PassLevelsNum - chapter.GainLevelsNum > 0)
					{
						data.ShowAwardIcon.Value = true;
					}
					else
					{
						data.ShowAwardIcon.Value = false;
					}
				}
				else
				{
					data.Desc.Value = chapter.Model.UnlockDesc.FormatColor(Color.red);
				}
			});
		}
		public void Chanllange(int itemID)
		{
			LegCampChapter chapter = this.mLCS.GetChapter(itemID);
			if (chapter.Challange)
			{
				base.ViewFacade.OpenLegionCampaignMap(itemID);
			}
		}
		public override void OnViewActivated()
		{
			this.mLCEG.onLegionCampaignChanged.AddHandler(new FF.Event.Handler(this.LegionCampaignChangedHandler), 0, false);
			this.mLCS.GetLegionCampaignInfo();
		}
		public override void OnViewDeactivate()
		{
			this.mLCEG.onLegionCampaignChanged.RemoveHandler(new FF.Event.Handler(this.LegionCampaignChangedHandler));
		}
		private void LegionCampaignChangedHandler()
		{
			this.UpdateInfo();
		}
	}
}
