/*
 * Holds the legion campaign state on the client and makes its server requests. DoStart builds the
 * chapter map from item models. GetLegionCampaignInfo then fills in chapter progress.
 * GetLegionCampaignChapter replaces the levels map with one chapter's levels, and the levels and
 * award requests update entries of that map. Each request runs as a JobCenter job, waits for the
 * server result, and on success fires onLegionCampaignChanged so that views refresh. The pending
 * award count is also supplied as a function prompt value.
 */
using System;
using System.Collections.Generic;
using Assets.Src.SG.M.MCommon.Base;
using FF.IOC.Injection;
using FF.Worker;
using FF.Event;
using Assets.Src.SG.M.MLegionCampaign.Domain;
using FF;
using Assets.Src.SG.M.MLegion;
using Assets.Src.SG.M.MCommon.FuncPrompt;
using System.Collections;
using Assets.Src.SG.M.MForm.Domain;
using Assets.Src.SG.Server.DTO;
using Assets.Src.SG.Server.Enum;
using Assets.Src.SG.M.MFighter.Domain;
using Assets.Src.SG.M.MCampaign.Domain;
using Assets.Src.SG.System;

namespace Assets.Src.SG.M.MLegionCampaign
{
	internal class LegionCampaignService : PushReceiverService,FuncPromptProvider
	{
		[Inject(false)]
		private LegionEventGroup leg;
		[Inject(false)]
		private SGViewFacade mViewFacade;
		[Inject(false)]
		private ItemService mIS;
		[Inject(false)]
		private Assets.Src.SG.Server.Service.LegionRemoteService mLRS;
		[Inject(false)]
		private LegionCampaignEventGroup mLCEG;
		[Inject(false)]
		private LegionService mLS;
		/// <summary>
		/// Chapters keyed by item ID, built once in DoStart from the LEGION_CAMPAIGN_CHAPTER item
		/// models; their progress fields are filled later from the server.
		/// </summary>
		private IDictionary<int, LegCampChapter> chapterMap;
		/// <summary>
		/// Levels of the most recently fetched chapter, keyed by item ID; the whole map is
		/// reassigned on each chapter fetch and stays null before the first one.
		/// </summary>
		private IDictionary<int, LegCampLevels> levelsMap;
		/// <summary>
		/// Value returned as the function prompt value; it changes only through UpdateAwardNum.
		/// </summary>
		private int awardNum;
		/// <summary>
		/// Stores the count, then raises onLegionChanged with the legion service as argument.
		/// </summary>
		public void UpdateAwardNum(int num)
		{
			this.awardNum = num;
			this.leg.onLegionChanged.Trigger(this.mLS);
		}
		public IList<LegCampChapter> ChapterList
		{
			get
			{
				return this.chapterMap.Values.Stream<LegCampChapter>().ToList<LegCampChapter>();
			}
		}
		public LegCampChapter GetChapter(int itemID)
		{
			return this.chapterMap[itemID];
		}
		public IList<LegCampLevels> LevelsList
		{
			get
			{
				return this.levelsMap.Values.Stream<LegCampLevels>().ToList<LegCampLevels>();
			}
		}
		public LegCampLevels GetLevels(int itemID)
		{
			return this.levelsMap[itemID];
		}
		/// <summary>
		/// Each request method starts its coroutine on JobCenter and returns at once; only
		/// BattleLegionCampaign hands back the Yieldable so the caller can wait for the battle
		/// request.
		/// </summary>
		public void GetLegionCampaignInfo()
		{
			JobCenter.Ins.RunJob(this.DoGetLegionCampaignInfo());
		}
		public void GetLegionCampaignChapter(int itemID)
		{
			JobCenter.Ins.RunJob(this.DoGetLegionCampaignChapter(itemID));
		}
		public Yieldable BattleLegionCampaign(int levelsID, Assets.Src.SG.Server.DTO.EmbattledDTO dto)
		{
			return JobCenter.Ins.RunJob(this.DoBattleLegionCampaign(levelsID, dto));
		}
		public void GainLegionCampaignAward(int levelsID)
		{
			JobCenter.Ins.RunJob(this.DoGainLegionCampaignAward(levelsID));
		}
		public void GetLegionCampaignLevels(int levelsID)
		{
			JobCenter.Ins.RunJob(this.DoGetLegionCampaignLevels(levelsID));
		}
		/// <summary>
		/// Needs levelsID to be in the current levelsMap; on success it overwrites that level's
		/// award flag, its blood values and a defender troop thumbnail built from dto.defend.
		/// </summary>
		private IEnumerator<Yieldable> DoGetLegionCampaignLevels(int levelsID)
		{
			Assets.Src.SG.System.ServerService.ServerResult result = this.mLRS.GetLegionCampaignLevels(levelsID);
			// The job stays suspended here until the server replies, so Succeed and Response are
			// read only after that.
			yield return result;
			if (result.Succeed)
			{
				LegionCampaignLevelsDetailDTO dto = result.Response.GetBody<LegionCampaignLevelsDetailDTO>();
				LegCampLevels model = this.GetLevels(levelsID);
				model.GainAward = dto.levels.gainAward;
				model.CurrentBlood = dto.levels.currentBlood;
				model.TotalBlood = dto.levels.totalBlood;
				model.Troop = this.CreateOtherTroopThumb(dto.defend);
				this.mLCEG.onLegionCampaignChanged.Trigger(this);
			}
			yield break;
		}
		/// <summary>
		/// On success only the local GainAward flag is set; the chapter's counts are not touched
		/// here.
		/// </summary>
		private IEnumerator<Yieldable> DoGainLegionCampaignAward(int levelsID)
		{
			Assets.Src.SG.System.ServerService.ServerResult result = this.mLRS.GainLegionCampaignAward(levelsID);
			yield return result;
			if (result.Succeed)
			{
				LegCampLevels model = this.GetLevels(levelsID);
				model.GainAward = true;
				this.mLCEG.onLegionCampaignChanged.Trigger(this);
			}
			yield break;
		}
		private IEnumerator<Yieldable> DoBattleLegionCampaign(int levelsID, Assets.Src.SG.Server.DTO.EmbattledDTO dto)
		{
			Assets.Src.SG.System.ServerService.ServerResult result = this.mLRS.BattleLegionCampaign(levelsID, dto);
			yield return result;
			// A battle report opens only when the reply has a body; a failed or empty reply opens
			// nothing.
			if (result.Succeed && result.Response.Body.IsNotNull())
			{
				this.mViewFacade.OpenBattle(result.Response.GetBody<BattleReportDTO>(), false);
			}
			yield break;
		}
		private IEnumerator<Yieldable> DoGetLegionCampaignChapter(int itemID)
		{
			// The chapter is looked up before the request, and the request uses its ChapterNum
			// rather than the item ID.
			LegCampChapter chapter = this.GetChapter(itemID);
			{
				Assets.Src.SG.System.ServerService.ServerResult result = this.mLRS.GetLegionCampaignChapter(chapter.ChapterNum);
				yield return result;
				if (result.Succeed)
				{
					LegionCampaignChapterDTO chapterDTO = result.Response.GetBody<LegionCampaignChapterDTO>();
					// Levels are sorted by descending index (b minus a) and then keyed by item ID.
					this.levelsMap = chapterDTO.levelsList.Stream<LegionCampaignLevelsDTO>().Sort(delegate(LegionCampaignLevelsDTO a, LegionCampaignLevelsDTO b)
					{
						return b.index - a.index;
					}).ToDic<LegionCampaignLevelsDTO, int, LegCampLevels>((LegionCampaignLevelsDTO dto) => dto.itemID, delegate(LegionCampaignLevelsDTO dto)
					{
						// Each level wraps its item model, copies state and progress from the DTO,
						// and takes its map position from the chapter's position model. Index is
						// 1-based, so a level with index 1 reads position 0.
						LegCampLevels model = new LegCampLevels(this.mIS.GetItemModel<LegCampLevelsModel>(dto.itemID))
						{
							State = (GameLevelsState)dto.state,
							GainAward = dto.gainAward,
							CurrentBlood = dto.currentBlood,
							TotalBlood = dto.totalBlood,
							Index = dto.index
						};
						CampaignLevelPosModel posModel = this.mIS.GetItemModel<CampaignLevelPosModel>(chapter.Model.PosModelItemID);
						model.Pos = posModel.GetPos(model.Index - 1);
						return model;
					});
					this.mLCEG.onLegionCampaignChanged.Trigger(this);
				}
			}
			yield break;
		}
		private IEnumerator<Yieldable> DoGetLegionCampaignInfo()
		{
			Assets.Src.SG.System.ServerService.ServerResult result = this.mLRS.GetLegionCampaignInfo();
			yield return result;
			if (result.Succeed)
			{
				LegionCampaignDTO campaignDTO = result.Response.GetBody<LegionCampaignDTO>();
				// Updates existing chapters in place; chapters absent from the reply keep their
				// earlier values.
				campaignDTO.chapterList.ForEach(delegate(LegionCampaignChapterInfoDTO dto)
				{
					LegCampChapter model = this.GetChapter(dto.itemID);
					model.Challange = dto.challange;
					model.TotalLevelsNum = dto.totalLevelsNum;
					model.PassLevelsNum = dto.passLevelsNum;
					model.GainLevelsNum = dto.gainLevelsNum;
				});
				this.mLCEG.onLegionCampaignChanged.Trigger(this);
			}
			yield break;
		}
		protected override IEnumerator<Yieldable> DoStart()
		{
			FuncPromptService.Ins.RegisterProvider(this, FuncPromptType.LEG_CAMP_AWARD);
			// Chapters are created here with no server progress yet; they stay that way until
			// GetLegionCampaignInfo succeeds.
			this.chapterMap = this.mIS.GetItemModels<LegCampChapterModel>(SGItemType.LEGION_CAMPAIGN_CHAPTER, null).Stream<LegCampChapterModel>().Map<LegCampChapter>((LegCampChapterModel model) => new LegCampChapter(model)).ToDic<LegCampChapter, int>((LegCampChapter chapter) => chapter.ItemID);
			this.leg.onLegionFuncOpend.AddHandler(new Handler<object, int>(this.LegionFuncOpendHandler), 0, false);
			yield break;
		}
		protected override void DoStop()
		{
			this.leg.onLegionFuncOpend.RemoveHandler(new Handler<object, int>(this.LegionFuncOpendHandler));
		}
		private void LegionFuncOpendHandler(object sender, int funcItemID)
		{
			// Only function item 3 opens the campaign view; other IDs are ignored.
			if (funcItemID == 3)
			{
				this.mViewFacade.OpenLegionCampaign();
			}
		}
		/// <summary>
		/// Passes the troop DTO to Update, then adds one OtherFormFighter per entry of
		/// dto.form.indexes.
		/// </summary>
		public OtherTroopThumb CreateOtherTroopThumb(TroopsThumbDTO dto)
		{
			OtherTroopThumb thumb = new OtherTroopThumb();
			thumb.Update(dto);
			dto.form.indexes.Stream<FighterThumbDTO>().Map<OtherFormFighter>((FighterThumbDTO fighterDTO) => this.CreateOtherFormFighter(fighterDTO)).ForEach(delegate(OtherFormFighter fighter)
			{
				thumb.AddFormFighter(fighter);
			});
			return thumb;
		}
		public OtherFormFighter CreateOtherFormFighter(FighterThumbDTO dto)
		{
			return new OtherFormFighter(this.mIS.GetItemModel<FighterModel>(dto.itemID), dto);
		}
		/// <summary>
		/// Returns awardNum whatever the type; this service registers itself only for
		/// LEG_CAMP_AWARD in DoStart.
		/// </summary>
		int FuncPromptProvider.GetFuncPromptValue(FuncPromptType type)
		{
			return this.awardNum;
		}
	}
}
