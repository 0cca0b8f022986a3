/*
 * Builds and maintains campaign state. DoStart creates one Campaign per CampaignType, attaches
 * chapters and levels from item models, and places each level on its chapter's layout before
 * applying the game DTO's campaign list. It then handles pushed chapter and level DTOs and
 * registers as the item provider for both types. Lookups map item IDs to models and then to the
 * owning campaign and chapter. Battle and reward requests run as jobs against the remote service;
 * results update local state and are announced through the event group.
 */
using System.Collections.Generic;
using Assets.Src.SG.M.MCampaign.Domain;
using Assets.Src.SG.Server.DTO;
using Assets.Src.SG.Server.Enum;
using Assets.Src.SG.Server.Service;
using Assets.Src.SG.System;
using Assets.Src.SG.System.Domain;
using FF.Worker;
using FF.IOC.Injection;
using static Assets.Src.SG.System.ServerService;
using Assets.Src.SG.M.MPlayer.Domain.Office;
using Assets.Src.Core.Framework.Domain;
using Assets.Src.SG.M.MCommon.Base;
using Assets.Src.SG.M.MPlayer;
using Assets.Src.SG.M.MForm;
using FF.Common.Stream;
using Assets.Src.Core.Common;

namespace Assets.Src.SG.M.MCampaign {
    class CampaignService : PushReceiverService, ItemProvider {

        #region ioc
        [Inject(false)]
        private CampaignRemoteService mCampaignRS;
        [Inject(false)]
        private ItemService mItemService;
        [Inject(false)]
        private GameDTOHolder gameDTOHolder;
        [Inject(false)]
        private CampaignEventGroup mCampaignEG;
        [Inject(false)]
        private SGViewFacade mViewFacade;
        [Inject(false)]
        private PlayerService mPlayerService;
        #endregion

        /// <summary>
        /// Null until DoStart creates it, so lookups only work after start-up.
        /// </summary>
        private DataSet<CampaignType, Campaign> CampaignSet { get; set; }
        private Campaign GetCampaign(CampaignType type) {
            return CampaignSet.GetData(type);
        }

        /// <summary>
        /// The chapter model's campaign type selects the Campaign that holds this chapter.
        /// </summary>
        public CampaignChapter GetChapter(int itemID) {
            return GetCampaign(GetChapterModel(itemID).Type).GetChapter(itemID);
        }

        public Stream<CampaignChapter> GetChapterStream(CampaignType type) {
            return GetCampaign(type).ChapterStream;
        }

        public CampaignLevel GetLevel(int levelItemID) {
            return GetChapterByLevel(levelItemID).GetLevel(levelItemID);
        }

        /// <summary>
        /// Maps the level ID to its level model, that model's ChapterAlias to the chapter model,
        /// and the chapter model's item ID to the chapter.
        /// </summary>
        public CampaignChapter GetChapterByLevel(int levelItemID) {
            return GetChapter(GetChapterModel(GetLevelModel(levelItemID).ChapterAlias).ItemID);
        }

        public bool IsOnlyOneChapterOpen(CampaignType type) {
            return GetOpenedChapterStream(type).Count() == 1;
        }

        /// <summary>
        /// ChapterStream sorts by descending ID, so this returns the opened chapter with the
        /// highest item ID.
        /// </summary>
        public CampaignChapter GetTopChapter(CampaignType type) {
            return GetOpenedChapterStream(type).GetFirst().Value;
        }

        public Stream<CampaignChapter> GetOpenedChapterStream(CampaignType type) {
            return GetCampaign(type).ChapterStream.Filter((chapter) => chapter.Opened);
        }

        private CampaignLevelModel GetLevelModel(int levelItemID) {
            return mItemService.GetItemModel<CampaignLevelModel>(levelItemID);
        }

        private CampaignLevelPosModel GetLevelPosModel(int levelPosItemID) {
            return mItemService.GetItemModel<CampaignLevelPosModel>(levelPosItemID);
        }

        public CampaignChapterModel GetChapterModel(string chapterAlias) {
            return mItemService.GetItemModel<CampaignChapterModel>(chapterAlias);
        }

        public CampaignChapterModel GetChapterModel(int chapterItemID) {
            return mItemService.GetItemModel<CampaignChapterModel>(chapterItemID);
        }

        /// <summary>
        /// Needs an opened chapter and a player office level no lower than that of the office named
        /// by OfficeAlias; level 3 against a requirement of 4 fails.
        /// </summary>
        public bool IsCanChallenge(CampaignChapter chapter) {
            OfficeModel officeModel = mItemService.GetItemModel<OfficeModel>(chapter.Model.OfficeAlias);
            return chapter.Opened && !(mPlayerService.Office.Model.OfficeLevel < officeModel.OfficeLevel);
        }

        public CampaignBox GetBox(int chapterItemID, CampaignActionType actionType) {
            return GetChapter(chapterItemID).GetBox(actionType);
        }

        /// <summary>
        /// Converts the form to a DTO and runs the request as a job; callers can wait on the
        /// returned Yieldable.
        /// </summary>
        public Yieldable Challenge(int levelItemID, MForm.Domain.FormInfo info) {
            return DoChallenge(levelItemID, FormUtils.FormInfoToDTO(info)).RunAsJob();
        }

        /// <summary>
        /// Waits for the server result and opens the battle report only when the call succeeded and
        /// returned a body.
        /// </summary>
        IEnumerator<Yieldable> DoChallenge(int levelItemID, EmbattledDTO dto) {
            ServerResult result = mCampaignRS.BattleCampaign(levelItemID, dto);
            yield return result;
            if (result.Succeed && result.Response.Body.IsNotNull()) {
                mViewFacade.OpenBattle(result.Response.GetBody<BattleReportDTO>(), false);
            }
        }

        /// <summary>
        /// The job is started without handing it back to the caller.
        /// </summary>
        public void GainReward(int chapterItemID, CampaignActionType actionType) {
            JobCenter.Ins.RunJob(DoGainReward(chapterItemID, actionType));
        }

        /// <summary>
        /// Marks the box claimed locally only after the server succeeds, then raises the event and
        /// shows the prompt; on failure nothing changes.
        /// </summary>
        IEnumerator<Yieldable> DoGainReward(int chapterItemID, CampaignActionType actionType) {
            ServerResult result = mCampaignRS.GainAwardBox(chapterItemID, (int)actionType);
            yield return result;
            if (result.Succeed) {
                GetBox(chapterItemID, actionType).SetGained();
                mCampaignEG.OnCampaignGainedReward.Trigger(this);
                mViewFacade.OpenPrompt(CommonExtensions.GetLan("COMMON_GAIN_REWARD_SUCCESS_PROMPT"));
            }
        }

        /// <summary>
        /// Chapter item IDs resolve to chapters; every other item type is treated as a level.
        /// </summary>
        public Item GetSingleItem(int itemID) {
            SGItemType type = SGItemTypes.ForItemID(itemID);
            if(type == SGItemType.CAMPAIGN_CHAPTER)
                return GetChapter(itemID);
            else
                return GetLevel(itemID);
        }

        /// <summary>
        /// Between Jobs.Transfer("ASSISTANT") and Jobs.TransferEnd the build order matters:
        /// campaigns before chapters, chapters before levels (placing a level looks up its
        /// chapter), and both before positions and DTO updates, because each step looks up what the
        /// previous step created.
        /// </summary>
        protected override IEnumerator<Yieldable> DoStart() {
            yield return Jobs.Transfer("ASSISTANT");

            CampaignSet = new DataSet<CampaignType, Campaign>();
            CommonExtensions.GetValues<CampaignType>().Stream().ForEach((type) => {
                CampaignSet.AddData(new Campaign(type));
            });

            mItemService.GetItemModels<CampaignChapterModel>(SGItemType.CAMPAIGN_CHAPTER, null).Stream().ForEach(model => {
                GetCampaign(model.Type).AddChapter(new CampaignChapter(model));
            });

            mItemService.GetItemModels<CampaignLevelModel>(SGItemType.CAMPAIGN_LEVELS, null).Stream().ForEach(levelModel => {
                GetChapterByLevel(levelModel.ItemID).AddLevel(new CampaignLevel(levelModel));
            });

            CampaignSet.Stream.ForEach((campaign) => {
                campaign.ChapterStream.ForEach((chapter) => {
                    // Levels arrive in ascending ID order, so the index picks the layout slot; the
                    // third level by ID gets GetPos(2).
                    IList<CampaignLevel> levels = chapter.LevelStream.ToList();
                    for (int i = 0; i < levels.Count; i++) {
                        CampaignLevelPosModel posModel = GetLevelPosModel(
                            GetChapterModel(levels[i].Model.ChapterAlias).PosModelItemID);
                        levels[i].UpdatePos(posModel.GetPos(i));
                    }
                });
            });

            // Applied only once every chapter and level exists, because the update looks them up
            // by ID.
            UpdateCampaignList(gameDTOHolder.GameDTO.campaignList);

            yield return Jobs.TransferEnd();

            // Push handlers and provider registration come after TransferEnd, once the data they
            // rely on is built.
            AddOnPush<CampaignChapterDTO>(OnPushChapterDTO);
            AddOnPush<CampaignLevelsDTO>(OnPushLevelDTO);

            mItemService.RegisterItemProvider(this, SGItemType.CAMPAIGN_LEVELS);
            mItemService.RegisterItemProvider(this, SGItemType.CAMPAIGN_CHAPTER);
        }

        int SortLevel(CampaignLevel a,CampaignLevel b){
            return a.ItemID - b.ItemID;
        }

        private void UpdateCampaignList(IList<CampaignDTO> dtoList)
        {
            dtoList.Stream().ForEach((dto) => {
                UpdateCampaign(dto);
            });
        }

        private void UpdateCampaign(CampaignDTO dto) {
            // Null entries in the list are skipped.
            if (dto.IsNotNull()) {
                GetCampaign((CampaignType)dto.typeID).Update(dto);
            }
        }

        /// <summary>
        /// Applies the pushed chapter, then raises the change event with its item ID.
        /// </summary>
        void OnPushChapterDTO(CampaignChapterDTO dto) {
            GetChapter(dto.itemID).Update(dto);
            mCampaignEG.OnCampaignChapterChanged.Trigger(this, dto.itemID);
        }

        /// <summary>
        /// Applies the pushed level, then raises the level change event with its item ID.
        /// </summary>
        void OnPushLevelDTO(CampaignLevelsDTO dto) {
            GetLevel(dto.itemID).Update(dto);
            mCampaignEG.OnCampaignLevelChanged.Trigger(this, dto.itemID);
        }

        protected override void DoStop () { }
    }
}
