/*
 * Drives the campaign chapter view. On activation it rebuilds the chapter list and the energy
 * display, and it listens for resource and chapter-change events until the view is deactivated.
 * The list holds the normal campaign's opened chapters, with the top chapter's next chapter put at
 * the front when one exists. OpenChapter chooses between opening the map, showing an
 * office-requirement confirm box and showing a not-open prompt.
 */
using Assets.Src.Core.Framework;
using System.Collections.Generic;
using FF.Worker;
using FF.IOC.Injection;
using Assets.Src.SG.M.MCampaign.Domain;
using Assets.Src.Core.Common;
using Assets.Src.SG.Server.Enum;
using Assets.Src.SG.M.MResources;
using Assets.Src.SG.M.MResources.Domain;
using Assets.Src.SG.M.MPlayer;
using Assets.Src.SG.M.MPlayer.Domain.Office;
using FF.Event;
using Assets.Src.SG.System;

namespace Assets.Src.SG.M.MCampaign
{
    class CampaignPresenter : Presenter
    {
        [Inject(false)]
        private CampaignViewData mViewData;
        [Inject(false)]
        private CampaignService mCampaignService;
        [Inject(false)]
        private ResourcesService mResService;
        [Inject(false)]
        private ItemService mItemService;
        [Inject(false)]
        private PlayerService mPlayerService;
        [Inject(false)]
        private CampaignEventGroup mCampaignEG;
        [Inject(false)]
        private ResourcesEventGroup mResEG;

        private void UpdateVD()
        {
            // The rebuild runs as a job, so the caller does not wait for the list refresh.
            DoUpdateVD().RunAsJob();
        }

        private IEnumerator<Yieldable> DoUpdateVD()
        {
            var chapterList = mCampaignService.GetOpenedChapterStream(CampaignType.NORMAL).ToList();
            var topChapter = mCampaignService.GetTopChapter(CampaignType.NORMAL);
            // Example: opened chapters A and B, with B as top chapter and C as its next chapter,
            // give the list [C, A, B].
            if (topChapter.IsNotNull() && topChapter.Model.HasNextChapter)
                chapterList.Insert(0, mCampaignService.GetChapter(mItemService.AliasToItemID(topChapter.Model.NextChapterAlias)));

            // Each view data entry is filled by UpdateChapter, and the energy display is updated
            // only after this refresh finishes.
            yield return mViewData.ChapterList.RefreshDataListAsync<CampaignChapter>(chapterList, (vd, chapter) => this.UpdateChapter(vd, chapter));

            this.UpdateRes();
        }

        private void UpdateChapter(CampaignChapterViewData vd, CampaignChapter chapter)
        {
            vd.Update(chapter);
            var model = chapter.Model;
            var officeModel = mItemService.GetItemModel<OfficeModel>(chapter.Model.OfficeAlias);
            // The office name is formatted green inside the localized challenge-condition text.
            vd.ChallengeConditionDesc.Value = CommonExtensions.GetLan("CAMPAIGN_CHAPTER_CAN_CHALLENGE_CONDITION").Formatx(officeModel.Name.FormatGreen());
            // The text is cleared first, so a reused entry for a chapter with no previous chapter
            // does not keep an older condition text.
            vd.OpenConditonDesc.Value = string.Empty;
            if (model.HasPreChapter)
                vd.OpenConditonDesc.Value = (CommonExtensions.GetLan("CAMPAIGN_CHAPTER_OPEN_CONDITION")).Formatx(mCampaignService.GetChapterModel(model.PreChapterAlias).Name);

            vd.CanChallenge.Value = mCampaignService.IsCanChallenge(chapter);

        }

        private void UpdateRes()
        {
            mViewData.ResVd.Update(mResService.GetResource(ResourcesType.ENERGY));
            // This reads ResVd after the Update on the line above, so the two steps must stay in
            // this order.
            mViewData.ResNumStr.Value = ((string)Local.Ins["CAMPAIGN_VIEW_ENERGY_DESC"]).Formatx(mViewData.ResVd.NumberAndMaxNumberStr.Value);


        }

        public void OpenChapter(CampaignChapterViewData vd)
        {
            // Opened and challengeable opens the map. Opened but not challengeable asks to open
            // player info, naming the required office. Not opened shows a prompt.
            if (vd.Opened)
            {
                if (vd.CanChallenge)
                {
                    ViewFacade.OpenCampaignMap(vd.ItemID);
                }
                else
                {
                    ViewFacade.OpenNormalConfirmBox(CommonExtensions.GetLan("CAMPAIGN_VIEW_CHALLENGE_OFFICE_DEMAND_PROMPT").Formatx(mItemService.GetItemModel<OfficeModel>(mCampaignService.GetChapterModel(vd.ItemID).OfficeAlias).Name), () => ViewFacade.OpenPlayerInfo(0), null);
                }
            }
            else
            {
                ViewFacade.OpenPrompt(CommonExtensions.GetLan("COMMON_UN_OPEN_PROMPT"));
            }
        }


        /// <summary>
        /// Waits until the opened map view reaches ENTRYED and then closes this view. A returned ID
        /// of 0 or less skips both steps.
        /// </summary>
        IEnumerator<Yieldable> OpenMap(CampaignChapterViewData vd)
        {
            var openID = ViewFacade.OpenCampaignMap(vd.ItemID);
            if (openID > 0)
            {
                yield return ViewService.WaitViewState(openID, ViewState.ENTRYED).RunAsJob();
                CloseView();
            }
        }

        public override void OnViewActivated()
        {
            base.OnViewActivated();
            this.UpdateVD();
            // These handlers are removed again in OnViewDeactivate, so the two lists must stay
            // matched.
            this.mResEG.onResourcesChanged.AddHandler(OnResourceChanged, 0, false);
            this.mCampaignEG.OnCampaignChapterChanged.AddHandler(OnCampaignChapterChanged, 0, false);

           
        }

        private void OnResourceChanged()
        {
            this.UpdateRes();
        }

        /// <summary>
        /// Any chapter change rebuilds the whole list and then the energy display.
        /// </summary>
        private void OnCampaignChapterChanged()
        {
            UpdateVD();
            
        }

        public override void OnViewDeactivate()
        {
            base.OnViewDeactivate();
            this.mResEG.onResourcesChanged.RemoveHandler(OnResourceChanged);
            mCampaignEG.OnCampaignChapterChanged.RemoveHandler(OnCampaignChapterChanged);
        }
    }
}
