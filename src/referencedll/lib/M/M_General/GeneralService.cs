/*
 * Keeps the client's copy of the player's generals and the general treasure box, and sends general
 * actions to the server. DoStart registers the service with the item and function-prompt services,
 * loads every general model, and fills the general map and treasure from the initial game DTO.
 * Server pushes and finished server calls update the same map and treasure, then fire events on
 * the general event group so views can refresh. Each public operation runs as a job: it waits for
 * the remote call and changes local state only when the result succeeded.
 */
using System;
using System.Collections.Generic;
using FF.Common.Stream;
using FF.Event;
using FF.IOC.Injection;
using FF.Worker;
using Assets.Src.Core.Framework.Domain;
using Assets.Src.SG.M.MGeneral.Domain;
using Assets.Src.SG.M.MProduction.Domain;
using Assets.Src.SG.M.MCommon.Base;
using Assets.Src.SG.M.MCommon.FuncPrompt;
using Assets.Src.SG.M.MBuilding.Domain;
using Assets.Src.SG.M.MPackages.Domain;
using Assets.Src.SG.M.MSkill.Domain;
using Assets.Src.SG.M.MGrandCouncil.Domain;
using Assets.Src.SG.System.Domain;
using Assets.Src.SG.Server.Service;
using Assets.Src.SG.Server.DTO;
using Assets.Src.SG.Server.Enum;
using static Assets.Src.SG.System.ServerService;

namespace Assets.Src.SG.M.MGeneral
{
internal class GeneralService : PushReceiverService, ItemProvider, FuncPromptProvider
{
	#region IOC

	[Inject(false)]
	private SGViewFacade mViewFacade;

	[Inject(false)]
	private M.MBuilding.BuildingEventGroup mBEG;

	[Inject(false)]
	private GeneralEventGroup mGEG;

	[Inject(false)]
	private GeneralRemoteService mGRS;

	[Inject(false)]
	private System.ItemService mIS;

	[Inject(false)]
	private System.GameDTOHolder gameDTOHolder;

	[Inject(false)]
	private M.MCommon.FloatService mFS;

	[Inject(false)]
	private M.MProduction.ProductionService mPS;

	[Inject(false)]
	private M.MResources.ResourcesService mRS;

	[Inject(false)]
	private M.MGrandCouncil.GrandCouncilService mGCS;

	[Inject(false)]
	private M.MPackages.PackagesService mPackagesService;
	#endregion

	/// <summary>
	/// Owned generals keyed by item ID, including unemployed ones; the public lists filter those
	/// out.
	/// </summary>
	private Dictionary<int, General> generalMap;

	private GeneralTreasure treasure;

	/// <summary>
	/// Every general model known to the item service, owned or not.
	/// </summary>
	private IList<GeneralModel> models;

	/// <summary>
	/// Holds the awards from the latest treasure opening; it is replaced rather than appended to.
	/// </summary>
	private IList<Award> awardList = new List<Award>();

	protected override IEnumerator<Yieldable> DoStart()
	{
		mIS.RegisterItemProvider(this, SGItemType.GENERAL);
		M.MCommon.FuncPrompt.FuncPromptService.Ins.RegisterProvider(this,
			FuncPromptType.GENERAL_BOX,
			FuncPromptType.GENERAL_RECRUIT,
			FuncPromptType.GENERAL_UPGRADE,
			FuncPromptType.GENERAL_UPGRADE_STAR,
			FuncPromptType.GENERAL);
		// Skill infos that lack a model get it looked up by skill alias before the list is stored.
		models = mIS.GetItemModels<GeneralModel>(SGItemType.GENERAL, null).Stream().Peek((model) =>
		{
			foreach (GeneralSkillInfo skillInfo in model.SkillInfoList)
			{
				if (skillInfo.Model.IsNull())
				{
					skillInfo.Model = mIS.GetItemModel<M.MSkill.Domain.SkillModel>(skillInfo.SkillAlias);
				}
			}
		}).ToList();
		mBEG.onEntry.AddHandler(OnEntryBuildingHandler, 0, false);

		// The map must exist before UpdateGeneral runs, because UpdateGeneral reads and writes it.
		generalMap = new Dictionary<int, General>();
		List<GeneralDTO> generalDTOs = gameDTOHolder.GameDTO.generals;
		if (generalDTOs.IsNotBlank())
		{
			foreach (GeneralDTO dto in generalDTOs)
			{
				UpdateGeneral(dto);
			}
		}

		GeneralTreasureDTO treasureDTO = gameDTOHolder.GameDTO.generalTreasure;
		// One place object per place model, keyed by item ID, so the treasure can match place DTOs
		// to them.
		IDictionary<int, GeneralTreasurePlace> places = mIS.GetItemModels<GeneralTreasurePlaceModel>
			(SGItemType.GENERAL_TREASURE_PLACE, null).Stream().Map((model) =>
			{
				return new GeneralTreasurePlace(model);
			}).ToDic(place => place.ItemID);
		// The treasure is built before UpdateTreasure, which only assigns fields on this existing
		// object.
		treasure = new GeneralTreasure(mIS.GetItemModel<GeneralTreasureModel>(treasureDTO.itemID), places);
		UpdateTreasure(treasureDTO);

		AddOnPush<GeneralAlterDTO>(OnPushGeneralAlterDTO);
		AddOnPush<GeneralReceiveDTO>(OnPushGeneralReceiveDTO);
		AddOnPush<GeneralDTO>(OnPushGeneralDTO);

		yield break;
	}

	protected override void DoStop()
	{
		// Only the building-entry handler is removed here.
		mBEG.onEntry.RemoveHandler(OnEntryBuildingHandler);
	}

	#region 公共方法
	/// <summary>
	/// Chooses one of three prompts by comparing owned queues (producer count) with the buyable
	/// queue models. flipQueueCount counts models whose VIP demand is met. Example with 5 models
	/// and 2 producers: 4 VIP-satisfied gives 4 &gt; 2, so a cost confirm opens for model index 2;
	/// 2 satisfied gives 2 &gt;= 2, so a recharge prompt shows model index 2's VIP level.
	/// </summary>
	public void BuyQueue()
	{
		var buyingQueues = mIS.GetItemModels<GeneralTrainQueueModel>(SGItemType.GENERAL_TRAINER, null);
		var flipQueueCount = buyingQueues.Stream().Filter((model) =>
		{
			var actionRes = mIS.TryToDoAction(LocalAction.GENERAL_BUY_TRAINING_QUEUE_NORMAL, model);
			var vipLvDemand = actionRes.GetDemandResult(SGDemandType.VIP_LEVEL_GE);
			return vipLvDemand.ExpectValue <= vipLvDemand.CurrValue;
		}).Count();

		// All queue models are already owned.
		if (this.GetTrainQueueMaxNum() >= buyingQueues.Count)
		{
			this.mViewFacade.OpenPrompt(CommonExtensions.GetLan("GENERAL_GENERALPROMOTEVIEW_QUEUE_LIMIT"));
		}
		else if (this.GetTrainQueueMaxNum() >= flipQueueCount)
		{
			// Since max < Count and max >= flipQueueCount, this index is inside the list and names
			// the first queue the VIP level does not yet allow.
			var model = buyingQueues[flipQueueCount];
			var actionRes = mIS.TryToDoAction(LocalAction.GENERAL_BUY_TRAINING_QUEUE_NORMAL, model);
			var vipLvDemand = actionRes.GetDemandResult(SGDemandType.VIP_LEVEL_GE);
			this.mViewFacade.OpenCommonOperationPrompt(
				OperationPromptType.RECHARGE,
				CommonExtensions.GetLan("GENERAL_GENERALPROMOTEVIEW_QUEUE_VIP_INFO").Formatx(vipLvDemand.ExpectValue)
			);
		}
		else
		{
			var model = buyingQueues[(int)this.GetTrainQueueMaxNum()];
			var actionRes = mIS.TryToDoAction(LocalAction.GENERAL_BUY_TRAINING_QUEUE_NORMAL, model);
			var costDemand = actionRes.GetDemandResult(SGDemandType.COST_DEMAND_GE);
			this.mViewFacade.OpenNormalConfirmBox(CommonExtensions.GetLan("GENERAL_GENERALPROMOTEVIEW_BUY_QUEUE_INFO")
				.Formatx(costDemand.ExpectValue),
				() =>
				{
					// The purchase is sent only after the player confirms.
					this.BuyTrainingQueue();
				});
		}
	}

	/// <summary>
	/// A general is in training only when a general-exp producer holds it and has a task in
	/// production.
	/// </summary>
	public bool CheckInTraining(int generalItemID)
	{
		return mPS.GetProducers(ProducerType.GENERAL_EXP).MatchAny(delegate(Producer producer)
		{
			return producer.GeneralItemID == generalItemID && producer.GetTaskInProduction().IsNotNull();
		});
	}

	public Producer GetProducer(int generalItemID)
	{
		return mPS.GetProducers(ProducerType.GENERAL_EXP)
			.Filter(delegate(Producer producer)
			{
				return producer.GeneralItemID == generalItemID;
			}
		).GetFirst().Value;
	}

	/// <summary>
	/// Each general-exp producer counts as one training queue.
	/// </summary>
	public long GetTrainQueueMaxNum()
	{
		return mPS.GetProducers(ProducerType.GENERAL_EXP).Count();
	}

	/// <summary>
	/// Counts producers with a general assigned (ID above 0), which is not the same as
	/// InProduction.
	/// </summary>
	public long GetTrainQueueUesdNum()
	{
		return mPS.GetProducers(ProducerType.GENERAL_EXP)
			.Filter(delegate(Producer producer)
		{
			return producer.GeneralItemID > 0;
		}).Count();
	}

	public GeneralTreasure Treasure
	{
		get
		{
			return this.treasure;
		}
	}
	public IList<Award> AwardList
	{
		get
		{
			return this.awardList;
		}
	}

	public IList<General> GeneralList
	{
		get
		{
			return this.GetGenerals().ToList();
		}
	}

	/// <summary>
	/// Employed generals only, ordered by SinglePower from highest to lowest.
	/// </summary>
	public Stream<General> GetGenerals()
	{
		return this.generalMap.Values.Stream().Filter(delegate(General general)
		{
			return !general.Unemployed;
		}).Sort(delegate(General a, General b)
		{
			if (a.SinglePower > b.SinglePower)
			{
				return -1;
			}

			if (a.SinglePower == b.SinglePower)
			{
				return 0;
			}

			return 1;
		});
	}

	public bool HasFreeTrainningQueue()
	{
		return this.mPS.GetProducers(ProducerType.GENERAL_EXP)
			.MatchAny(delegate(Producer producer)
		{
			return !producer.InProduction;
		});
	}

	private int GetFreeQueueNum()
	{
		return this.mPS.GetProducers(ProducerType.GENERAL_EXP)
			.Filter(delegate(Producer producer)
		{
			return !producer.InProduction;
		}).Count();
	}

	/// <summary>
	/// The current star is passed in the helper dictionary so the action check can use it.
	/// </summary>
	public bool CanUpgradeStar(General general)
	{
		Dictionary<string, object> helper = new Dictionary<string, object>();
		helper.Add("star", general.Star);
		ActionResult actionRes = this.mIS.TryToDoAction(LocalAction.GENERAL_UPGRADDE_STAR_GOODS, general, helper);
		return actionRes.Satisfied;
	}

	public General SelectedGeneral
	{
		get;
		set;
	}

	/// <summary>
	/// Lists models the player can recruit: not owned, or owned but unemployed. Each comparison
	/// runs the recruit action check twice, so sorting costs scale with list size.
	/// </summary>
	public IList<GeneralModel> GeneralModelList
	{
		get
		{
			return this.models.Stream()
				.Filter(delegate(GeneralModel model)
				{
					return !this.generalMap.ContainsKey(model.ItemID) || this.GetGeneral(model.ItemID).Unemployed;
				}).Sort(delegate(GeneralModel a, GeneralModel b)
			{
				ActionResult aActionRes = this.mIS.TryToDoAction(LocalAction.GENERAL_RECRUIT_NORMAL, a);
				ActionResult bActionRes = this.mIS.TryToDoAction(LocalAction.GENERAL_RECRUIT_NORMAL, b);

				DemandResult aCostDemand = aActionRes.GetDemandResult(SGDemandType.COST_DEMAND_GE);
				DemandResult bCostDemand = bActionRes.GetDemandResult(SGDemandType.COST_DEMAND_GE);

				// 单品由高往底排序
				if (aCostDemand.CurrValue > bCostDemand.CurrValue)
				{
					return -1;
				}

				if (aCostDemand.CurrValue == bCostDemand.CurrValue)
				{
					return 0;
				}

				return 1;
			}).ToList();
		}
	}

	public bool HasGeneral(int itemID)
	{
		return this.generalMap.ContainsKey(itemID);
	}

	/// <summary>
	/// Uses the dictionary indexer, so an ID not in the map throws KeyNotFoundException; check
	/// HasGeneral first.
	/// </summary>
	public General GetGeneral(int itemID)
	{
		return this.generalMap[itemID];
	}
	#endregion

	#region 公共操作
	public void Recruit(int generalItemID)
	{
		JobCenter.Ins.RunJob(this.DoRecruit(generalItemID));
	}


	public void UpgradeGeneral(int generalItemID, CostStuffListDTO dto)
	{
		JobCenter.Ins.RunJob(this.DoUpgradeGeneral(generalItemID, dto));
	}

	public void UpgradeGeneralStar(int generalItemID)
	{
		JobCenter.Ins.RunJob(this.DoUpgradeGeneralStar(generalItemID));
	}

	public void UpgradeSkill(int generalItemID, int skillItemID, CostStuffListDTO dto)
	{
		JobCenter.Ins.RunJob(this.DoUpgradeSkill(generalItemID, skillItemID, dto));
	}

	public void OpenGeneralTreasure(OpenGeneralTreasureType openType)
	{
		JobCenter.Ins.RunJob(this.DoOpenGeneralTreasure(openType));
	}

	public void OpenPlace(int placeID)
	{
		JobCenter.Ins.RunJob(this.DoOpenPlace(placeID));
	}

	public void TrainGenral(int generalItemID, int trainingTypeID, int intensityID)
	{
		JobCenter.Ins.RunJob(this.DoTraining(generalItemID, trainingTypeID, intensityID));
	}

	public void BuyTrainingQueue()
	{
		JobCenter.Ins.RunJob(this.DoBuyTrainingQueue());
	}

	/// <summary>
	/// On success the buy-success float is shown and onGeneralChanged fires so views can recount
	/// queues.
	/// </summary>
	private IEnumerator<Yieldable> DoBuyTrainingQueue()
	{
		ServerResult result = this.mGRS.BuyTrainingQueue();
		yield return result;

		if (result.Succeed)
		{
			this.mGEG.onGeneralChanged.Trigger(this);
			this.mFS.Float(CommonExtensions.GetLan("COMMON_BUY_SUCCESS_PROMPT"));
		}
	}

	private IEnumerator<Yieldable> DoTraining(int generalItemID, int trainingTypeID, int intensityID)
	{
		ServerResult result = this.mGRS.Training(generalItemID, trainingTypeID, intensityID);
		yield return result;

		if (result.Succeed)
		{
		}
	}

	private IEnumerator<Yieldable> DoOpenPlace(int placeID)
	{
		ServerResult result = this.mGRS.OpenPlace(placeID);
		yield return result;

		if (result.Succeed)
		{
			// The response body holds the whole treasure state, which is copied over the local
			// one.
			GeneralTreasureDTO dto = result.Response.GetBody<GeneralTreasureDTO>();
			this.UpdateTreasure(dto);
			this.mGEG.onGeneralBoxChanged.Trigger(this);
		}
	}

	private IEnumerator<Yieldable> DoOpenGeneralTreasure(OpenGeneralTreasureType openType)
	{
		ServerResult result = this.mGRS.OpenGeneralTreasure((int)openType);
		yield return result;

		if (result.Succeed)
		{
			GeneralTreasureAwardDTO dto = result.Response.GetBody<GeneralTreasureAwardDTO>();
			this.UpdateTreasure(dto.treasureBox);
			// The new award list replaces the old one before the box-changed event fires, so
			// handlers read the new awards.
			this.awardList = this.mIS.CreateAwardList(dto.awardList);
			this.mGEG.onGeneralBoxChanged.Trigger(this);
		}
	}

	private IEnumerator<Yieldable> DoUpgradeSkill(int generalItemID, int skillItemID, CostStuffListDTO dto)
	{
		ServerResult result = this.mGRS.UpgradeSkill(generalItemID, skillItemID, dto);
		yield return result;

		if (result.Succeed)
		{
			// The general is looked up by the ID in the response, so a skill for a general not in
			// the map would throw.
			GeneralSkillDTO skillDTO = result.Response.GetBody<GeneralSkillDTO>();
			General general = this.GetGeneral(skillDTO.generalID);
			general.UpdateSkill(skillDTO);

			this.mGEG.onGeneralChanged.Trigger(this);
			// onGeneralChanged fires before the more specific skill event.
			this.mGEG.onGeneralSkillUpgraded.Trigger(this);
		}
	}

	private IEnumerator<Yieldable> DoUpgradeGeneralStar(int generalItemID)
	{
		ServerResult result = this.mGRS.UpgradeGeneralStar(generalItemID);
		yield return result;

		if (result.Succeed)
		{
			// No local general data is changed here; only the float and the two events follow a
			// success.
			this.mFS.FloatImage("starUp");
			this.mGEG.onGeneralChanged.Trigger(this);
			this.mGEG.onGeneralUpgradeStar.Trigger(this);
		}
	}

	private IEnumerator<Yieldable> DoUpgradeGeneral(int generalItemID, CostStuffListDTO dto)
	{
		ServerResult result = this.mGRS.Advance(generalItemID, dto);
		yield return result;

		if (result.Succeed)
		{
			// As with the star upgrade, success only fires events here.
			this.mGEG.onGeneralChanged.Trigger(this);
			this.mGEG.onGeneralUpgraded.Trigger(this);
		}
	}

	private IEnumerator<Yieldable> DoRecruit(int generalItemID)
	{
		ServerResult result = this.mGRS.Recruit(generalItemID);
		yield return result;

		if (result.Succeed)
		{
		}
	}
	#endregion

	#region private methods
	private void OnEntryBuildingHandler(Building building)
	{
		// Entering the general building opens the general view with argument 0.
		if (building.TypeModel.Type == BuildingType.GENERAL)
		{
			this.mViewFacade.OpenGeneral(0);
		}
	}

	/// <summary>
	/// Alter DTOs only patch generals that already exist; unknown IDs are ignored.
	/// </summary>
	private void UpdateGeneral(GeneralAlterDTO dto)
	{
		if (this.HasGeneral(dto.itemID))
		{
			General general = this.GetGeneral(dto.itemID);
			general.Inner.Update(dto);
		}
	}

	/// <summary>
	/// Adds or updates a general. On first sight it builds the General from its model and adds one
	/// skill per model skill info, with unlock level and description. The general is stored in the
	/// map before the DTO is applied. A repeated ID reuses the existing object, so both paths end
	/// at Inner.Update.
	/// </summary>
	private void UpdateGeneral(GeneralDTO dto)
	{
		General general;
		if (this.HasGeneral(dto.itemID))
		{
			general = this.GetGeneral(dto.itemID);
		}
		else
		{
			GeneralModel model = this.mIS.GetItemModel<GeneralModel>(dto.itemID);
			general = new General(model);
			foreach (GeneralSkillInfo skillInfo in general.Model.SkillInfoList)
			{
				GeneralSkill skill = new GeneralSkill(mIS.GetItemModel<SkillModel>(skillInfo.SkillAlias));
				skill.UnlockDesc = skillInfo.UnlockDesc;
				skill.UnlockLevel = skillInfo.UnlockLevel;
				general.AddSkill(skill);
			}

			this.generalMap[general.ItemID] = general;
		}

		general.Inner.Update(dto);
	}

	private void UpdateTreasure(GeneralTreasureDTO treasureDTO)
	{
		// The four counters are overwritten as a whole, then each place DTO is passed to the
		// treasure to update its place.
		this.treasure.LuckNum = treasureDTO.luckNum;
		this.treasure.MaxLuckNum = treasureDTO.maxLuckNum;
		this.treasure.OpenTimes = treasureDTO.openTimes;
		this.treasure.NeedTimes = treasureDTO.needTimes;
		treasureDTO.placeList.Stream().ForEach(delegate(GeneralTreasurePlaceDTO placeDTO)
		{
			this.treasure.UpdatePlace(placeDTO);
		});
	}
	#endregion

	#region push
	private void OnPushGeneralAlterDTO(GeneralAlterDTO dto)
	{
		this.UpdateGeneral(dto);
		this.mGEG.onGeneralChanged.Trigger(this);
	}

	/// <summary>
	/// A received general is handled like a full general DTO, so a new general is added to the map.
	/// </summary>
	private void OnPushGeneralReceiveDTO(GeneralReceiveDTO dto)
	{
		this.UpdateGeneral(dto.general);
		this.mGEG.onGeneralChanged.Trigger(this);
	}

	private void OnPushGeneralDTO(GeneralDTO dto)
	{
		this.UpdateGeneral(dto);
		this.mGEG.onGeneralChanged.Trigger(this);
	}
	#endregion

	#region ItemProvider
	/// <summary>
	/// Called by the item service for SGItemType.GENERAL; unknown IDs throw through GetGeneral.
	/// </summary>
	Item ItemProvider.GetSingleItem(int itemID)
	{
		return this.GetGeneral(itemID);
	}
	#endregion

	#region FuncPromptProvider
	/// <summary>
	/// Returns a badge count for each registered prompt type; any other type gives 0.
	/// </summary>
	int FuncPromptProvider.GetFuncPromptValue(FuncPromptType type)
	{
		if (type == FuncPromptType.GENERAL_RECRUIT)
		{
			// Returns 1 as soon as any recruitable model passes the recruit check.
			foreach (GeneralModel model in this.GeneralModelList)
			{
				ActionResult actionRes = this.mIS.TryToDoAction(LocalAction.GENERAL_RECRUIT_NORMAL, model);
				if (actionRes.Satisfied)
				{
					return 1;
				}
			}

			return 0;
		}

		if (type == FuncPromptType.GENERAL_BOX)
		{
			// While the general council entry is closed, the box badge is 0.
			if (!mGCS.IsOpen(GrandCouncilEntryType.GENERAL))
			{
				return 0;
			}

			long itemCardNum = 0;
			foreach (Goods goods in mPackagesService.GetGoodsList(GoodsType.GENERAL_TREASURE_BRAND))
			{
				itemCardNum += goods.Number;
			}

			// Free coin and gold openings plus treasure brand cards. Example: 1 coin, 0 gold and 3
			// cards give 4. The long sum is cast to int.
			return (int)(this.mRS.GetResourceNum(ResourcesType.GENERAL_TREASURE_COIN_FREE_TIMES) +
				this.mRS.GetResourceNum(ResourcesType.GENERAL_TREASURE_GOLD_FREE_TIMES) + itemCardNum);
		}

		if (type == FuncPromptType.GENERAL_UPGRADE)
		{
			// Needs a selected general that is not training, plus a free queue; with no selection
			// it returns 0.
			if (this.SelectedGeneral.IsNotNull() && !this.CheckInTraining(this.SelectedGeneral.ItemID) && this.HasFreeTrainningQueue())
			{
				return 1;
			}

			return 0;
		}

		if (type == FuncPromptType.GENERAL_UPGRADE_STAR)
		{
			if (this.SelectedGeneral.IsNotNull() && this.CanUpgradeStar(this.SelectedGeneral))
			{
				return 1;
			}

			return 0;
		}

		if (type == FuncPromptType.GENERAL)
		{
			if (!mGCS.IsOpen(GrandCouncilEntryType.GENERAL))
			{
				return 0;
			}

			// The general badge adds free treasure openings to idle training queues. Example: 1
			// free opening and 2 idle queues give 3.
			int num = (int)(this.mRS.GetResourceNum(ResourcesType.GENERAL_TREASURE_COIN_FREE_TIMES) +
				this.mRS.GetResourceNum(ResourcesType.GENERAL_TREASURE_GOLD_FREE_TIMES));
			num += this.GetFreeQueueNum();
			return num;
		}

		return 0;
	}
	#endregion
}
}
