/*
 * Keeps the client's mission packs in one dictionary keyed by mission type and updates them from
 * the game DTO at boot, from server pushes and from explicit requests. The dictionary is created
 * in DoStart from four kinds of pack item models, so every lookup depends on DoStart having run.
 * Player actions (accept, give up, receive award, refresh, finish immediately) run as jobs against
 * the remote service. After a successful weekly action, the other unrewarded weekly missions are
 * locked or reopened locally. DoLinkOperation turns a string parameter list into world, view,
 * legion, friend or building navigation. The class also serves mission items to the item service
 * and counts finished missions for function prompts.
 */
using Assets.Src.Core.Framework.Domain;
using Assets.Src.SG.M.MBuilding;
using Assets.Src.SG.M.MBuilding.Domain;
using Assets.Src.SG.M.MCommon.Base;
using Assets.Src.SG.M.MCommon.FuncPrompt;
using Assets.Src.SG.M.MFriend;
using Assets.Src.SG.M.MGroupWar;
using Assets.Src.SG.M.MLegion;
using Assets.Src.SG.M.MMission.Domain;
using Assets.Src.SG.M.MPlayer;
using Assets.Src.SG.M.MProduction;
using Assets.Src.SG.M.MResources;
using Assets.Src.SG.M.MWorld;
using Assets.Src.SG.Server.DTO;
using Assets.Src.SG.Server.Enum;
using Assets.Src.SG.Server.Service;
using Assets.Src.SG.System;
using Assets.Src.SG.System.Domain;
using static Assets.Src.SG.System.ServerService;
using FF.Common;
using FF.Common.Stream;
using FF.Event;
using FF.IOC.Injection;
using FF.Worker;
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Assets.Src.SG.M.MMission
{
	class MissionService : PushReceiverService, ItemProvider, FuncPromptProvider
	{
		/// <summary>
		/// The fields below are filled by the IOC container through the Inject attribute and are
		/// used only after start.
		/// </summary>
		[Inject(false)]
		ItemService mItemService;
		[Inject(false)]
		GameDTOHolder gameDTOHolder;
		[Inject(false)]
		MissionRemoteService mMissionRS;
		[Inject(false)]
		SystemEventGroup mSEG;
		[Inject(false)]
		MissionEventGroup mMEG;
		[Inject(false)]
		BuildingService mBuildingService;
		[Inject(false)]
		ProductionService mProductionService;
		[Inject(false)]
		WorldService mWorldService;
		[Inject(false)]
		ViewService mViewService;
		[Inject(false)]
		SGViewFacade mViewFacade;
		[Inject(false)]
		LegionService mLegionService;
		[Inject(false)]
		PlayerService mPlayerService;
		[Inject(false)]
		ResourcesService mResourcesService;
		[Inject(false)]
		FriendService mFriendService;
		[Inject(false)]
		GroupWarService mGroupWarService;

		/// <summary>
		/// Holds one pack per mission type. Keys come only from the pack models read in DoStart, so
		/// a lookup of any other type fails and logs an error through GetMissionPack.
		/// </summary>
		IDictionary<SGMissionType, MissionPack> mOwnMissionPackDic;

		/// <summary>
		/// Resolves a mission item ID through GetMission and returns null when either the pack or
		/// the mission inside it is missing.
		/// </summary>
		Item ItemProvider.GetSingleItem(int itemID)
		{
			Mission mission;
			if (GetMission(itemID, out mission))
				return mission;
			return null;
		}

		#region IOC事件
		protected override IEnumerator<Yieldable> DoStart()
		{
			yield return Jobs.Transfer("ASSISTANT");

			// The dictionary is rebuilt here, and any earlier content is dropped.
			mOwnMissionPackDic = new Dictionary<SGMissionType, MissionPack>();

			// The four model streams are concatenated, and each model is stored under its
			// MissionType. When two models share a type, the later one in this order replaces the
			// earlier one, with PERIOD_ACTIVITY applied last.
			mItemService.GetItemModelStream<MissionPackModel>(SGItemType.MISSION_PACK)
				.Concat(mItemService.GetItemModelStream<MissionPackModel>(SGItemType.TIME_LIMITED_ACTIVITY))
				.Concat(mItemService.GetItemModelStream<MissionPackModel>(SGItemType.LOGIN_GOAL))
				.Concat(mItemService.GetItemModelStream<MissionPackModel>(SGItemType.PERIOD_ACTIVITY))
				.ForEach((i) => mOwnMissionPackDic[i.MissionType] = new MissionPack(i));

			yield return Jobs.TransferEnd();

			// Packs from the game DTO are applied only when boot finishes, not during start. Until
			// then the packs hold only what their models give them.
			mSEG.onBootFinish.AddHandler(OnBootFinishHandler);

			// 推送处理
			AddOnPush<MissionAlterDTO>(this.OnPushMissionAlterDTO);
			AddOnPush<MissionAlterListDTO>(this.OnPushMissionAlterListDTO);
			AddOnPush<MissionDTO>(this.OnPushMissionDTO);
			AddOnPush<MissionPackDTO>(this.OnPushMissionPackDTO);
			AddOnPush<MissionPackAlterDTO>(this.OnPushMissionPackAlterDTO);

			// Mission item lookups made through the item service are routed to GetSingleItem on
			// this object.
			mItemService.RegisterItemProvider(this, SGItemType.MISSION);
		}

		void OnBootFinishHandler()
		{
			InitGameDTO();
		}

		protected override void DoStop()
		{
		}

		// 改变任务状态
		void OnPushMissionAlterDTO(MissionAlterDTO dto)
		{
			UpdateMissionAlter(dto);
		}

		// 新任务
		void OnPushMissionDTO(MissionDTO dto)
		{
			// The mission is built with its awards first and then placed into the pack chosen by
			// its model's type. A missing pack gives two errors: one from GetMissionPack and one
			// here.
			Mission mission = CreateMission(dto);
			MissionPack pack;
			if (GetMissionPack(mission.Model.MissionType, out pack))
				pack.Inner.UpdateMission(mission);
			else
				this.Error("推送新任务包{0}不存在,任务ID{1}", mission.Model.MissionType.GetName(), mission.ItemID);
		}

		// 改变任务状态列表
		void OnPushMissionAlterListDTO(MissionAlterListDTO dto)
		{
			// Each alteration is applied in list order through the same path as a single push.
			dto.missions.Stream().ForEach((MissionAlterDTO missionDTO) =>
			{
				UpdateMissionAlter(missionDTO);
			});
		}

		// 改变任务包
		void OnPushMissionPackDTO(MissionPackDTO dto)
		{
			// The whole pack and its mission list are rebuilt before listeners are notified.
			// RequestSysMissions reuses this handler.
			MissionPack pack = UpdateMissionPack(dto);
			mMEG.onMissionPackChanged.Trigger(this, pack);
		}

		void OnPushMissionPackAlterDTO(MissionPackAlterDTO dto)
		{

			// The pack is found by its item ID through a linear scan of all packs, and the first
			// match is used.
			Optional<MissionPack> pack = mOwnMissionPackDic.Values.Stream().Filter((i) => i.ItemID == dto.itemID).GetFirst();
			if (pack.HasValue)
			{
				// Only the star value changes; the missions are left as they are.
				pack.Value.Inner.UpdateMissionPackStar(dto.star);
				mMEG.onMissionPackChanged.Trigger(this, pack.Value);
			}
			else
				this.Error("推送任务包改变任务包不存在,任务包ID{0}", dto.itemID);
		}
		#endregion
		/// <summary>
		/// 领取任务奖励
		/// </summary>
		public Yieldable ReceiveAward(int missionItemID)
		{
			// The job's Yieldable is returned so callers can wait for the award to finish.
			return DoReceiveAward(missionItemID).RunAsJob();
		}

		private IEnumerator<Yieldable> DoReceiveAward(int missionItemID)
		{
			ServerResult result = mMissionRS.ReceiveAward(missionItemID);
			yield return result;
			if (result.Succeed)
			{
				// On failure nothing is changed locally. On success a weekly mission reopens the
				// other unrewarded weekly missions as ACCEPTABLE.
				if (mItemService.GetItemModel<MissionModel>(missionItemID).MissionType == SGMissionType.WEEKLY)
				{
					UpdateWeeklyMission(missionItemID, MissionState.ACCEPTABLE);
				}

				// The success event fires for every mission type, not only weekly ones.
				mMEG.onMissionReceiveAwardSucc.Trigger(this, missionItemID);
			}

		}

		/// <summary>
		/// 接受任务
		/// </summary>
		public void AcceptMission(int missionItemID)
		{
			// This runs fire-and-forget, so callers get no result and cannot wait for it.
			DoAcceptMission(missionItemID).RunAsJob();
		}

		private IEnumerator<Yieldable> DoAcceptMission(int missionItemID)
		{
			ServerResult result = mMissionRS.Accept(missionItemID);
			yield return result;
			if (result.Succeed)
			{
				// Every other unrewarded weekly mission is locked. The accepted mission is
				// excluded by the filter in UpdateWeeklyMission, so its own state is not changed
				// here.
				if (mItemService.GetItemModel<MissionModel>(missionItemID).MissionType == SGMissionType.WEEKLY)
					UpdateWeeklyMission(missionItemID, MissionState.LOCK);
			}
		}

		/// <summary>
		/// Applies a state to every weekly mission that is unrewarded and is not the given one, and
		/// writes each back into the pack. For example, with weekly missions A (rewarded), B and C,
		/// calling this for B with LOCK locks only C. Unlike UpdateWeeklyMissions, no event is
		/// triggered.
		/// </summary>
		private void UpdateWeeklyMission(int missionItemID, MissionState state)
		{
			MissionPack pack;
			if (GetMissionPack(SGMissionType.WEEKLY, out pack))
			{
				pack.MissionList.Stream()
					.Filter((m) => !m.IsRewarded)
					.Filter((m) => m.ItemID != missionItemID)
					.ForEach((Mission m) =>
					{
						m.Inner.UpdateState(state);
						pack.Inner.UpdateMission(m);
					}
					);
			}
		}

		/// <summary>
		/// 放弃任务
		/// </summary>
		public void GiveUpMission(int missionItemID)
		{
			DoGiveUpMission(missionItemID).RunAsJob();
		}

		private IEnumerator<Yieldable> DoGiveUpMission(int missionItemID)
		{
			// Giving up calls Reset on the server. For weekly missions, the other unrewarded ones
			// reopen as ACCEPTABLE.
			ServerResult result = mMissionRS.Reset(missionItemID);
			yield return result;
			if (result.Succeed)
			{
				if (mItemService.GetItemModel<MissionModel>(missionItemID).MissionType == SGMissionType.WEEKLY)
				{
					UpdateWeeklyMission(missionItemID, MissionState.ACCEPTABLE);
				}
			}
		}

		/// <summary>
		/// 刷新任务包
		/// </summary>
		public void RefreshMission(int packItemID)
		{
			// The result is awaited but never inspected, and no local pack is touched.
			// FinishImmediate below works the same way.
			JobCenter.Ins.RunJob(DoRefreshMission(packItemID));
		}

		IEnumerator<Yieldable> DoRefreshMission(int packItemID)
		{
			ServerResult result = mMissionRS.Refresh(packItemID);
			yield return result;
		}

		public void FinishImmediate(int missionItemID)
		{
			JobCenter.Ins.RunJob(DoFinishImmediate(missionItemID));
		}

		IEnumerator<Yieldable> DoFinishImmediate(int missionItemID)
		{
			ServerResult result = mMissionRS.FinishImmediate(missionItemID);
			yield return result;
		}

		/// <summary>
		/// 领取指定任务奖励
		/// </summary>
		/// <param name="missItemID">任务ItemID</param>
		/// <param name="rewardItemID">奖励ItemID</param>
		public Yieldable ReceiveAwardWith(int missItemID, int rewardItemID, Action<bool> callBack = null)
		{
			return DoReceiveAwardWith(missItemID, rewardItemID, callBack).RunAsJob();
		}

		private IEnumerator<Yieldable> DoReceiveAwardWith(int missItemID, int rewardItemID, Action<bool> callBack = null)
		{
			// Nothing local is updated. The callback, if given, receives only the success flag,
			// including on failure.
			ServerResult result = mMissionRS.ReceiveAwardWith(missItemID, rewardItemID);
			yield return result;
			if (callBack.IsNotNull())
			{
				callBack(result.Succeed);
			}
		}

		/// <summary>
		/// param[0] names the link type, and the meaning of the other elements depends on that
		/// type. A blank list returns at once, and unmatched types do nothing. Numeric elements go
		/// through Convert, which throws on text that is not numeric. For example,
		/// ["GO_TO_WORLD_POSITION","120","45"] switches to OVERSEAS and focuses position (120,45).
		/// </summary>
		public void DoLinkOperation(List<string> param)
		{
			if (param.IsBlank()) return;
			MissionLinkType missionLinkType = param[0].ToEnum<MissionLinkType>();
			if (missionLinkType == MissionLinkType.MAIN_CITY_BUILD)
			{
				// The world leaves OVERSEAS for MAIN_CITY before the focus. In any other state
				// only the focus is applied.
				if (mWorldService.State == WorldState.OVERSEAS)
					mWorldService.ChangeaWorldState(WorldState.MAIN_CITY);
				FocusMainCity(param);
			}
			else if (missionLinkType == MissionLinkType.UPGRADE_BUILDING)
			{

				// UPGRADE_BUILDING and OPEN_BUILDING take the same building-selection path.
				OpenBuilding(param);
			}
			else if (missionLinkType == MissionLinkType.OPEN_BUILDING)
			{
				OpenBuilding(param);
			}
			else if (missionLinkType == MissionLinkType.CAMPAIGN)
			{
				OpenCampaign(param);
			}
			else if (missionLinkType == MissionLinkType.WORLD)
			{
				mWorldService.ChangeaWorldState(WorldState.OVERSEAS);
			}
			else if (missionLinkType == MissionLinkType.LEGION)
			{
				// With exactly three elements, param[2] is the prompt text. With four or more,
				// param[2] is the view's integer argument and param[3] is the prompt. For example,
				// ["LEGION","V","5","tip"] opens V with 5 when the player has a legion and
				// otherwise prompts "tip". With fewer than three elements, indexing throws.
				string tipName = param.Count <= 3 ? param[2] : param[3];
				if (mLegionService.HasLegion)
				{
					if (param.Count > 3)
					{
						mViewService.OpenView(param[1], Convert.ToInt32(param[2]));
					}
					else
					{
						mViewService.OpenView(param[1]);
					}
				}
				else
				{
					mViewFacade.OpenPrompt(tipName);
				}
			}
			else if (missionLinkType == MissionLinkType.VIEW)
			{
				OpenNormalView(param);
			}
			else if (missionLinkType == MissionLinkType.ACTIVITY)
			{
				mViewFacade.OpenActivity(param[1].ToEnum<SGActivityType>());
			}
			else if (missionLinkType == MissionLinkType.ADD_FRIEND)
			{
				mFriendService.AddFriend(Convert.ToInt64(param[1]));
			}
			else if (missionLinkType == MissionLinkType.JOIN_LEGION)
			{
				// A player who is already in a legion gets a localized prompt. Otherwise param[1]
				// is parsed as a long legion ID and an application is sent.
				if (mLegionService.HasLegion)
				{
					mViewFacade.OpenPrompt("LEGION_LEGIONINTRODUCTIONVIEW_JOINED_INFO".GetLan());
				}
				else
				{
					mLegionService.ApplyLegion(Convert.ToInt64(param[1]));
				}
			}
			else if(missionLinkType == MissionLinkType.GO_TO_WORLD_POSITION)
			{
				mWorldService.ChangeaWorldState(WorldState.OVERSEAS);
				mWorldService.Focus(Pos.Create(Convert.ToInt32(param[1]), Convert.ToInt32(param[2])));
			}
			else if (missionLinkType == MissionLinkType.CHAT)
			{
				mViewFacade.OpenChat();
			}
			else if (missionLinkType == MissionLinkType.CHECK_GROUP_WAR_REPORT)
			{
				mGroupWarService.CheckGroupWar(param[1]);
			}
		}

		/// <summary>
		/// With three or more elements the view opens with param[2] as an integer. With two
		/// elements the view opens plainly, except that GENERAL_BOX is gated by player level.
		/// </summary>
		private void OpenNormalView(List<string> param)
		{
			if (param.Count > 2)
			{
				mViewService.OpenView(param[1], Convert.ToInt32(param[2]));
			}
			else
			{
				var viewName = param[1];
				if (viewName == "GENERAL_BOX")
				{
					// The threshold comes from the local config value and is cast to int. Below
					// that level the player sees a prompt instead of the view.
					if (mPlayerService.Player.Level >= (int)Core.Common.Local.Ins["OSACTIVITY_GO_TO_GENERAL_BOX_LV"])
					{
						mViewService.OpenView(viewName);
					}
					else
					{
						mViewFacade.OpenPrompt("OSACTIVITY_GO_TO_GENERAL_BOX_TIP".GetLan());
					}
				}
				else
				{
					mViewService.OpenView(viewName);
				}
			}
		}

		private void OpenCampaign(List<string> param)
		{
			// Only the EQUIP campaign opens the equip map. Every other campaign type opens the
			// general campaign map.
			CampaignType campaignType = param[1].ToEnum<CampaignType>();
			if (campaignType == CampaignType.EQUIP)
			{
				mViewFacade.OpenEquipCampaignMap();
			}
			else
			{
				mViewFacade.OpenCampaignMap();
			}
		}

		private void FocusMainCity(List<string> param)
		{
			int tx = Convert.ToInt32(param[1]);
			int ty = Convert.ToInt32(param[2]);
			mWorldService.Focus(Pos.Create(tx, ty));
		}

		/// <summary>
		/// Picks which building of the requested type to enter. Buildings are sorted by level,
		/// highest first, and ties go to the lower item ID. Within that order, the first building
		/// that has a producer (ProducerID &gt; 0) not currently producing is preferred, and
		/// otherwise the top building is used. For example, levels and IDs 5/9, 5/3 and 4/1 sort as
		/// 3, 9, 1. If no building of the type exists, the method returns silently.
		/// </summary>
		private void OpenBuilding(List<String> param)
		{
			BuildingType buildingType = param[1].ToEnum<BuildingType>();

			Stream<Building> st = mBuildingService.GetBuildings().Filter(i => i.TypeModel.Type == buildingType)
				.Sort((a, b) =>
				{
					if (a.Level != b.Level)
					{
						return b.Level - a.Level;
					}

					return a.ItemID - b.ItemID;
				});

			Optional<Building> top = st.GetFirst();
			if (!top.HasValue)
				return;
			Building targetBuilding = top.Value;

			Stream<Building> st2 = st.Filter(i => i.Model.ProducerID > 0 && !mProductionService.CheckInProduction(i.Model.ProducerID));

			Optional<Building> first = st2.GetFirst();
			if (first.HasValue)
			{
				targetBuilding = st2.GetFirst().Value;
			}

			// Entering is delegated to the building service, which is given DoOpenBuilding and the
			// original parameter list for the follow-up view.
			mBuildingService.Entry(targetBuilding.ItemID, DoOpenBuilding, param);
		}

		/// <summary>
		/// The building type is parsed again from paramList[1]. BARRACKS, ACADEMY, GENERAL and
		/// PARADE_GROUND also need an integer in paramList[2]. SMITHY, COLOSSEO and IMPERIAL_CITY
		/// ignore it, and any other type only logs an error.
		/// </summary>
		private void DoOpenBuilding(Building targetBuilding, List<string> paramList)
		{
			BuildingType buildingType = paramList[1].ToEnum<BuildingType>();
			if (buildingType == BuildingType.BARRACKS)
			{
				mViewFacade.OpenBarracks(targetBuilding, Convert.ToInt32(paramList[2]));
			}
			else if (buildingType == BuildingType.ACADEMY)
			{
				mViewFacade.OpenAcademe(targetBuilding, Convert.ToInt32(paramList[2]));
			}
			else if (buildingType == BuildingType.SMITHY)
			{
				mViewFacade.OpenEquip();
			}
			else if (buildingType == BuildingType.COLOSSEO)
			{
				mViewFacade.OpenColiseum();
			}
			else if (buildingType == BuildingType.GENERAL)
			{
				mViewFacade.OpenGeneral(Convert.ToInt32(paramList[2]));
			}
			else if (buildingType == BuildingType.IMPERIAL_CITY)
			{
				mViewFacade.OpenBuildingUgrade(targetBuilding, false);
			}
			else if (buildingType == BuildingType.PARADE_GROUND)
			{
				mViewFacade.OpenParadeGround(targetBuilding, Convert.ToInt32(paramList[2]));
			}
			else
			{
				this.Error("链接开启建筑没有对建筑类型{0}进行处理", buildingType.GetName().FormatRed());
			}
		}

		private void InitGameDTO()
		{
			// When the game DTO carries no pack list, no pack is updated, but the prompt provider
			// is still registered.
			MissionPackListDTO missionPackList = gameDTOHolder.GameDTO.missionPackList;
			if (missionPackList.IsNotNull())
			{
				missionPackList.packList.Stream().ForEach((MissionPackDTO dto) =>
				{
					UpdateMissionPack(dto);
				});
			}
			// The prompt provider is registered only after the boot-time packs have been applied,
			// so prompt counts see the loaded missions.
			FuncPromptService.Ins.RegisterProvider(this, FuncPromptType.MAIN_MISSION_AWARD_TIMES
													   , FuncPromptType.DAILY_MISSION_AWARD_TIMES
													   , FuncPromptType.WEEKLY_MISSION_AWARD_TIMES
													   , FuncPromptType.ACHIEVEMENT_AWARD_TIMES
													   , FuncPromptType.ACHIEVEMENT_MISSION_LEGION_AWARD_TIMES
													   , FuncPromptType.ACHIEVEMENT_MISSION_OTHER_AWARD_TIMES
													   , FuncPromptType.ACHIEVEMENT_MISSION_ROLE_AWARD_TIMES
													   , FuncPromptType.ACHI_PROGRESS_MISSION_AWARD_TIMES
													   , FuncPromptType.MISSION
													   );
		}

		/// <summary>
		/// There are three cases. If abandon is set, the existing mission's state is taken from the
		/// DTO. If a full mission is attached, a new mission is built. Otherwise the existing
		/// mission's state is updated. The target pack is chosen by the item model of dto.itemID,
		/// not by the attached mission.
		/// </summary>
		private void UpdateMissionAlter(MissionAlterDTO dto)
		{
			int missionItemID = dto.itemID;
			SGMissionType missionType = mItemService.GetItemModel<MissionModel>(missionItemID).MissionType;
			Mission mission = null;

			if (dto.abandon)
			{
				//放弃任务
				if (GetMission(missionItemID, out mission))
					mission.Inner.UpdateState((MissionState)dto.missionState);
			}
			else if (dto.mission.IsNotNull())
			{
				//增加任务
				mission = CreateMission(dto.mission);
			}
			else if (GetMission(missionItemID, out mission))
			{
				mission.Inner.UpdateState((MissionState)dto.missionState);
			}

			MissionPack pack;
			if (GetMissionPack(missionType, out pack))
				pack.Inner.UpdateMission(mission);
			else
				this.Error("推送改变任务包{0}不存在,任务ID{1}", mission.Model.MissionType.GetName(), mission.ItemID);
		}

		/// <summary>
		/// Awards are derived per type. WEEKLY missions take them from the DTO's award list. DAILY
		/// missions take them from the DAILY_MISS_REWARD_NORMAL local action, which receives the
		/// player level. Every other type builds them from the model's award models and gets an
		/// empty list when there are none.
		/// </summary>
		private Mission CreateMission(MissionDTO dto)
		{
			MissionModel model = mItemService.GetItemModel<MissionModel>(dto.itemID);
			Mission instance = new Mission(model);
			instance.Inner.Update(dto);
			IList<Award> awards = new List<Award>();
			if (model.MissionType == SGMissionType.WEEKLY)
			{
				awards = mItemService.CreateAwardList(dto.awardList);
			}
			else if (model.MissionType == SGMissionType.DAILY)
			{
				Dictionary<string, object> dataDict = new Dictionary<string, object>();
				dataDict["level"] = mPlayerService.Player.Level;
				ActionResult result = mItemService.TryToDoAction(LocalAction.DAILY_MISS_REWARD_NORMAL, model, dataDict);
				awards = result.Awards;
			}
			else
			{
				if (model.Awards.IsNotBlank())
				{
					foreach (AwardModel item in model.Awards)
					{
						awards.Add(mItemService.CreateAward(item));
					}
				}
			}

			instance.Inner.SetAward(awards);
			return instance;
		}

		/// <summary>
		/// The pack for dto.missionType is expected to exist, because its Inner is used without a
		/// check. The mission list is rebuilt entirely from the DTO. For a WEEKLY pack in which any
		/// mission is accepted, every mission that is not accepted is set to LOCK before the list
		/// is stored.
		/// </summary>
		private MissionPack UpdateMissionPack(MissionPackDTO dto)
		{
			MissionPack pack;
			GetMissionPack((SGMissionType)dto.missionType, out pack);
			pack.Inner.UpdateMissionPack(dto);
			IList<Mission> missionList = new List<Mission>();


			dto.missionList.missionList.Stream().ForEach((i) => missionList.Add(CreateMission(i)));
			if (pack.Model.MissionType == SGMissionType.WEEKLY)
			{
				Stream<Mission> st = missionList.Stream();
				bool IsAccepted = st.MatchAny((i) => i.IsAccepted);
				if (IsAccepted)
				{
					st.ForEach((i) =>
					{
						if (!i.IsAccepted)
						{
							i.Inner.UpdateState(MissionState.LOCK);
						}
						int index = missionList.SearchIndex((m) => m.ItemID == i.ItemID);
						missionList[index] = i;
					}
					);
				}
			}
			pack.Inner.UpdateMissionList(missionList);
			return pack;
		}


		/// <summary>
		/// The pack is chosen by the mission model's type. The method returns false with a null
		/// result when the pack is missing or the mission is not in it.
		/// </summary>
		public bool GetMission(int itemID, out Mission result)
		{
			SGMissionType type = mItemService.GetItemModel<MissionModel>(itemID).MissionType;
			MissionPack missionPack;
			if (GetMissionPack(type, out missionPack) && missionPack.GetMission(itemID, out result))
				return true;
			result = null;
			return false;
		}

		/// <summary>
		/// The first mission comes from the pack's Missions stream. The method returns false with
		/// null when there is no pack or the pack is empty.
		/// </summary>
		public bool GetFirstMission(SGMissionType type, out Mission result)
		{
			MissionPack missionPack;
			if (GetMissionPack(type, out missionPack))
			{
				var first = missionPack.Missions.GetFirst();
				if (first.HasValue)
				{
					result = first.Value;
					return true;
				}
			}
			result = null;
			return false;
		}

		/// <summary>
		/// The list comes from the static MISSION item models filtered by type, whatever the pack
		/// currently holds.
		/// </summary>
		public IList<MissionModel> GetMissionModelList(SGMissionType type)
		{
			return mItemService.GetItemModels<MissionModel>(SGItemType.MISSION, null).Stream()
									.Filter((m) => m.MissionType == type).ToList();
		}

		/// <summary>
		/// The method returns null when no pack exists for the type, so callers must check before
		/// using the list.
		/// </summary>
		public IList<Mission> GetMissionList(SGMissionType type)
		{
			MissionPack missionPack;
			if (GetMissionPack(type, out missionPack))
				return missionPack.MissionList;
			return null;
		}

		public Stream<Mission> GetMissions(SGMissionType type)
		{
			MissionPack missionPack;
			if (GetMissionPack(type, out missionPack))
				return missionPack.Missions;
			return null;
		}

		/// <summary>
		/// Unlike UpdateWeeklyMission, every weekly mission is updated, rewarded or not, and then
		/// onWeeklyMissionChanged fires with the full list. With no weekly pack, GetMissions
		/// returns null.
		/// </summary>
		public void UpdateWeeklyMissions(MissionState state)
		{
			GetMissions(SGMissionType.WEEKLY).ForEach((i) => i.Inner.UpdateState(state));

			mMEG.onWeeklyMissionChanged.Trigger(this, GetMissionList(SGMissionType.WEEKLY));
		}

		/// <summary>
		/// Every miss logs an error, so callers that log again produce two messages.
		/// </summary>
		public bool GetMissionPack(SGMissionType type, out MissionPack result)
		{
			if (mOwnMissionPackDic.TryGetValue(type, out result))
			{
				return true;
			}
			else
			{
				this.Error("没有此任务包模型:" + type.GetName());
				return false;
			}
		}

		public void RequestSysMissions()
		{
			// Each pack in a successful response goes through the push handler, so every pack is
			// rebuilt and raises onMissionPackChanged. A failed response changes nothing.
			mMissionRS.GetSysMissions().SetCallback((result) =>
			{
				if (result.Succeed)
				{
					var serverList = result.Response.GetBody<MissionPackListDTO>();
					serverList.packList.Stream().ForEach((i) => OnPushMissionPackDTO(i));
				}
			});
		}

		/// <summary>
		/// Returns the count that the given prompt type displays. MAIN_MISSION_AWARD_TIMES, and any
		/// type that no branch matches, fall through to counting finished MAIN missions.
		/// </summary>
		public int GetFuncPromptValue(FuncPromptType type)
		{
			SGMissionType missionType = SGMissionType.MAIN;
			if (type == FuncPromptType.MAIN_MISSION_AWARD_TIMES)
			{
				missionType = SGMissionType.MAIN;
			}
			else if (type == FuncPromptType.DAILY_MISSION_AWARD_TIMES)
			{
				// Finished daily-progress missions are added to daily missions that count as
				// claimable. A DefaultAppear daily mission counts when it is FINISHED or ACCEPTED,
				// and any other daily mission only when FINISHED. For example, an ACCEPTED
				// DefaultAppear mission adds 1, while an ACCEPTED mission without DefaultAppear
				// adds 0.
				return CountMission(SGMissionType.DAILY_PROGRESS, (i) => i.IsFinished) +
					   CountMission(SGMissionType.DAILY, (i) =>
					   {
						   DailyMissionModel model = i.Model as DailyMissionModel;
						   if (model.DefaultAppear)
						   {
							   return i.State == MissionState.FINISHED || i.State == MissionState.ACCEPTED;
						   }
						   else
						   {
							   return i.State == MissionState.FINISHED;
						   }
					   });
			}
			else if (type == FuncPromptType.WEEKLY_MISSION_AWARD_TIMES)
			{
				// Finished weekly missions win when there are any. Otherwise the WEEK_MISS_TIMES
				// resource is shown, truncated to int. For example, 0 finished missions and a
				// resource of 3 give 3.
				int res1 = CountMission(SGMissionType.WEEKLY, (i) => i.IsFinished);
				if (res1 > 0)
				{
					return res1;
				}
				return (int)mResourcesService.GetResource(ResourcesType.WEEK_MISS_TIMES).Number;
			}
			else if (type == FuncPromptType.ACHIEVEMENT_AWARD_TIMES)
			{
				// The total is the sum of finished missions across the four achievement pack
				// types.
				return CountMission(SGMissionType.PLAYER_ACHI, (i) => i.IsFinished) +
					CountMission(SGMissionType.LEGION_ACHI, (i) => i.IsFinished) +
					CountMission(SGMissionType.ACHIEVEMENT, (i) => i.IsFinished) +
					CountMission(SGMissionType.ACHI_PROGRESS, (i) => i.IsFinished);
			}
			else if (type == FuncPromptType.ACHIEVEMENT_MISSION_LEGION_AWARD_TIMES)
			{
				return CountMission(SGMissionType.LEGION_ACHI, (i) => i.IsFinished);
			}
			else if (type == FuncPromptType.ACHIEVEMENT_MISSION_ROLE_AWARD_TIMES)
			{
				return CountMission(SGMissionType.PLAYER_ACHI, (i) => i.IsFinished);
			}
			else if (type == FuncPromptType.ACHIEVEMENT_MISSION_OTHER_AWARD_TIMES)
			{
				return CountMission(SGMissionType.ACHIEVEMENT, (i) => i.IsFinished);
			}
			else if (type == FuncPromptType.ACHI_PROGRESS_MISSION_AWARD_TIMES)
			{
				return CountMission(SGMissionType.ACHI_PROGRESS, (i) => i.IsFinished);
			}
			else if (type == FuncPromptType.MISSION)
			{
				// Sums claimable missions over every mission type except the excluded ones, using
				// the daily and weekly rules from the branches above. Types without a pack add 0
				// and log an error. For example, MAIN 2, DAILY 1, WEEKLY 0 and a resource of 3
				// give 6.
				int count = 0;
				int weeklyCount = 0;
				var all = CommonExtensions.GetValues<SGMissionType>();
				for (int i = 0; i < all.Count; i++)
				{
					SGMissionType sgMType = all[i];
					// Mission types in this list are left out of the total.
					if (sgMType == SGMissionType.LOGIN_GOAL ||
						sgMType == SGMissionType.LOGIN_GOAL_BOX ||
						sgMType == SGMissionType.LOGIN_GOAL_PAY_PLAN ||
						sgMType == SGMissionType.TIME_LIMITED ||
						sgMType == SGMissionType.TIME_LIMITED_BOX ||
						sgMType == SGMissionType.TIME_LIMITED_PAY_PLAN ||
						sgMType == SGMissionType.FIRST_PAY_PLAN ||
						sgMType == SGMissionType.MEAL ||
						sgMType == SGMissionType.FEATURE_MISS ||
						sgMType == SGMissionType.PERIOD_TOTAL_PAY_PLAN ||
						sgMType == SGMissionType.PERIOD_TOTAL_CONSUME ||
						sgMType == SGMissionType.PERIOD_TOTAL_LOGIN ||
						sgMType == SGMissionType.PERIOD_COLISEUM ||
						sgMType == SGMissionType.PERIOD_EQUIP_TREASURE ||
						sgMType == SGMissionType.PERIOD_HUNT_TREASURE ||
						sgMType == SGMissionType.PERIOD_CITY ||
						sgMType == SGMissionType.PERIOD_PAY_PLAN ||
						sgMType == SGMissionType.PERIOD_WORLD_GATHER ||
						sgMType == SGMissionType.INVITATION_DAILY ||
						sgMType == SGMissionType.INVITATION ||
						sgMType == SGMissionType.INVITATION_REWARD ||
						sgMType == SGMissionType.PERIOD_GENE_TREA ||
						sgMType == SGMissionType.PERIOD_PAY_PLAN_DAILY ||
						sgMType == SGMissionType.OS_CITY ||
						sgMType == SGMissionType.CAPITAL_OCCUPY ||
						sgMType == SGMissionType.VIP_WELFARE ||
						sgMType == SGMissionType.TOTAL_PAY_PLAN)
					{
						continue;
					}

					int itemCount = 0;
					if (sgMType == SGMissionType.DAILY)
					{
						itemCount = CountMission(sgMType, (m) =>
						{
							DailyMissionModel dailyMModel = m.Model as DailyMissionModel;
							if (dailyMModel.DefaultAppear)
							{
								return m.State == MissionState.FINISHED || m.State == MissionState.ACCEPTED;
							}
							else
							{
								return m.State == MissionState.FINISHED;
							}
						});
					}
					else
					{
						itemCount = CountMission(sgMType, (m) => m.IsFinished);
						if (sgMType == SGMissionType.WEEKLY)
						{
							weeklyCount = itemCount;
						}
					}
					count += itemCount;
				}
				// The weekly resource is added only when no weekly mission is finished, matching
				// the WEEKLY_MISSION_AWARD_TIMES branch.
				if (weeklyCount <= 0)
				{
					count += (int)mResourcesService.GetResource(ResourcesType.WEEK_MISS_TIMES).Number;
				}
				return count;
			}

			return CountMission(missionType, (i) => i.IsFinished);

		}

		/// <summary>
		/// Returns the pack's count for the predicate, or 0 when the type has no pack; in that case
		/// GetMissionPack has already logged an error.
		/// </summary>
		private int CountMission(SGMissionType type, Func<Mission, bool> func)
		{
			MissionPack missionPack;
			if (GetMissionPack(type, out missionPack))
			{
				return missionPack.CountMission(func);
			}

			return 0;
		}


	}
}
