/*
 * Keeps the client's escort state: one agency object plus a collection of escort cars keyed by
 * escort ID, with the player's own car held both in SelfCar and inside that collection. Start runs
 * first and must finish before any other call, because it creates the collection and the agency
 * from item models, registers each gain timer and then listens for gain pushes. Each public action
 * starts a coroutine job that calls the remote escort service, or builds a DTO locally when
 * SELF_TESTING is on. It then updates the agency or cars, fires OnEscortChanged, and closes a view
 * or shows a prompt. Every car is built by CreateEscortCar, which also registers its countdown
 * with the time trigger service.
 */
using System;
using System.Collections.Generic;
using Assets.Src.Core.Common;
using Assets.Src.SG.Server.DTO;
using Assets.Src.SG.Server.Enum;
using Assets.Src.SG.M.MBattle;
using Assets.Src.SG.M.MCommon.Base;
using Assets.Src.SG.M.MEscort.Domain;
using Assets.Src.SG.M.MForm;
using Assets.Src.SG.System;
using Assets.Src.SG.System.Domain;
using static Assets.Src.SG.System.ServerService;
using Assets.Src.SG.M.MPlayer;
using Assets.Src.SG.Server.Service;
using FF.Common.Stream;
using FF.Event;
using FF.IOC;
using FF.Worker;
using FF.IOC.Injection;

namespace Assets.Src.SG.M.MEscort
{
	internal class EscortService : BasicService
	{
		[Inject(false)]
		private Server.Service.EscortRemoteService mEscortRS;
		[Inject(false)]
		private ItemService mItemService;
		[Inject(false)]
		private EscortEventGroup mEscortEG;
		[Inject(false)]
		private TimeTriggerService mTimeTriggerService;
		[Inject(false)]
		private SGViewFacade ViewFacade;
		[Inject(false)]
		private ViewService ViewService;
		[Inject(false)]
		private PlayerService mPlayerService;
		[Inject(false)]
		private FormService mFormService;
		[Inject(false)]
		private BattleEventGroup mBattleEG;

		/// <summary>
		/// Null until Start runs, so any car query made before Start finishes fails.
		/// </summary>
		private DataSet<long, EscortCar> carSet = null; // 镖车集合
		/// <summary>
		/// Filled lazily by CarModelList and cached after that.
		/// </summary>
		private IList<EscortCarModel> carModelList = null; // 车模版列表
		/// <summary>
		/// Counter behind GetID; it starts at 0, so the first generated ID is 1.
		/// </summary>
		private long id;

		public static bool SELF_TESTING { get { return (bool)Local.Ins["ESCORT_SELF_TESTING"]; } }

		// 镖行
		public EscortAgency EscortAgency { get; private set; }

		#region 车队相关
		// 镖车流
		public Stream<EscortCar> CarStream { get { return carSet.Stream; } }
		// 车的最大数量
		public int MaxCarNum { get { return (int)Local.Ins["ESCORT_CAR_MAX_NUM"]; } }
		// 查询镖车是否存在
		public bool HasCar(long escortID)
		{
			return carSet.HasData(escortID);
		}
		// 获取镖车
		public EscortCar GetCar(long escortID)
		{
			return carSet.GetData(escortID);
		}
		// 自己的镖车
		public EscortCar SelfCar { get; private set; }
		// 查询是否拥有自己的镖车
		public bool HasSelfCar { get { return SelfCar.IsNotNull(); } }
		// 清除全部镖车，释放资源
		private void ClearAllCar()
		{
			// The own car must be removed and disposed through ClearSelfCar first, so that SelfCar
			// is not left pointing at a car disposed by the loop below.
			ClearSelfCar();
			carSet.ForEach((i) => i.Dispose());
			carSet.Clear();
		}
		#endregion

		#region 车模版
		// 车型模版列表
		public IList<EscortCarModel> CarModelList
		{
			get
			{
				// The list is rebuilt while the cached list is blank; models are sorted ascending
				// by ItemID, so IDs 3, 1, 2 become 1, 2, 3.
				if (carModelList.IsBlank())
					carModelList = mItemService.GetItemModels<EscortCarModel>(SGItemType.ESCORT_CAR).Stream().Sort((a, b) => a.ItemID - b.ItemID).ToList();
				return carModelList;
			}
		}
		// 获取车型模版
		public EscortCarModel GetCarModel(int itemID)
		{
			return mItemService.GetItemModel<EscortCarModel>(itemID);
		}
		#endregion

		// 开始初始化
		protected override IEnumerator<Yieldable> Start()
		{
			// The steps up to TransferEnd run on the "ASSISTANT" job; the push listener is
			// registered after control returns.
			yield return Jobs.Transfer("ASSISTANT");

			carSet = new DataSet<long, EscortCar>();
			// The agency is built from the single agency model found under the ESCORT_AGENCY item
			// ID and from every ESCORT_GAIN model.
			EscortAgency = new EscortAgency(mItemService.GetItemModel<EscortAgencyModel>((int)SGItemType.ESCORT_AGENCY), mItemService.GetItemModels<EscortGainModel>(SGItemType.ESCORT_GAIN));

			// 开始收益计时
			EscortAgency.GainStream.ForEach(i => mTimeTriggerService.AddTimeTrigger(i.Trigger));

			yield return Jobs.TransferEnd();

			// 监听收益推送
			ListenPush<EscortGainDTO>(EscortGainDTO._DTOID_, (dto) =>
			{
				EscortAgency.Update(dto);
			});
		}
		// 停止初始化
		protected override void Stop() { }

		#region RM
		// 请求镖行数据
		public void RequestEscortAgency()
		{
			// Cars are cleared before the reply arrives, so if the request fails the collection
			// stays empty.
			ClearAllCar();
			DoRequestEscortAgency().RunAsJob();
		}
		private IEnumerator<Yieldable> DoRequestEscortAgency()
		{
			// With SELF_TESTING set, a locally built agency DTO is handled instead of calling the
			// server.
			if (SELF_TESTING)
			{
				HandleEscortAgencyDTO(GetAgencyDTO());
				yield break;
			}
			ServerResult result = mEscortRS.GetEscortAgency();
			yield return result;
			if (result.Succeed)
				HandleEscortAgencyDTO(result.Response.GetBody<EscortAgencyDTO>());
		}
		// 护镖
		public void EscortCar(long playerID, EmbattledDTO dto = null)
		{
			// A missing formation becomes an empty one with an empty index list.
			if (dto.IsNull())
			{
				dto = new EmbattledDTO();
				dto.indexes = new List<FormIndexDTO>();
			}

			// 如果是指定自己的id，将playerID设置为-1
			if (mPlayerService.IsMyself(playerID))
				playerID = -1;
			DoEscortCar(playerID, dto).RunAsJob();
		}
		private IEnumerator<Yieldable> DoEscortCar(long playerID, EmbattledDTO dto)
		{
			if (SELF_TESTING)
			{
				UpdateSelfCar(GetEscortHeadDTO(mPlayerService.Player.Name, EscortAgency.CarItemID));
				// A value of -1 resets the agency's chosen car item after the escort starts.
				EscortAgency.UpdateCarItemID(-1);
				mEscortEG.OnEscortChanged.Trigger(this);
				ViewService.CloseView(SGViewFacade.ESCORT_SELECT_CAR);
				yield break;
			}

			// On success, the response body is the head DTO of the player's new car.
			ServerResult result = mEscortRS.Escort(dto, playerID);
			yield return result;
			if (result.Succeed)
			{
				UpdateSelfCar(result.Response.GetBody<EscortHeadDTO>());
				EscortAgency.UpdateCarItemID(-1);
				mEscortEG.OnEscortChanged.Trigger(this);
				ViewService.CloseView(SGViewFacade.ESCORT_SELECT_CAR);
			}
		}
		// 护镖加速
		public void SpeedUp()
		{
			DoSpeedUp().RunAsJob();
		}
		private IEnumerator<Yieldable> DoSpeedUp()
		{
			if (SELF_TESTING)
			{
				if (HasSelfCar)
				{
					// The own car stays in carSet with a cleared and stopped trigger; only SelfCar
					// is dropped, and the next UpdateSelfCar filter removes that car as stopped.
					carSet.GetData(SelfCar.EscortID).TimeTriggerInfo.Clear();
					carSet.GetData(SelfCar.EscortID).TimeTriggerInfo.Stop();
					SelfCar = null;
					mEscortEG.OnEscortChanged.Trigger(this);
				}
				yield break;
			}

			ServerResult result = mEscortRS.SpeedUp();
			yield return result;
			if (result.Succeed)
			{
				if (HasSelfCar)
				{
					carSet.GetData(SelfCar.EscortID).TimeTriggerInfo.Clear();
					carSet.GetData(SelfCar.EscortID).TimeTriggerInfo.Stop();
					SelfCar = null;
					mEscortEG.OnEscortChanged.Trigger(this);
				}
			}
		}
		#endregion

		// 处理公会镖行数据
		private void HandleEscortAgencyDTO(EscortAgencyDTO dto)
		{
			DoHandleEscortAgencyDTO(dto).RunAsJob();
		}
		private IEnumerator<Yieldable> DoHandleEscortAgencyDTO(EscortAgencyDTO dto)
		{
			// Agency fields are updated before the car list is rebuilt from the same DTO.
			EscortAgency.Update(dto);

			// 清除全部车队
			carSet.ForEach((i) => i.Dispose());
			carSet.Clear();

			// 添加车队
			if (dto.escorts.IsNotBlank())
				foreach (var carDTO in dto.escorts)
				{
					carSet.AddData(CreateEscortCar(carDTO));
					// Yields after each car, so creating a long list is spread over job steps.
					yield return null;
				}

			// 更新自己的镖车
			UpdateSelfCar(dto.selfEscort);

			// 抛出更新事件
			mEscortEG.OnEscortChanged.Trigger(this);
		}
		// 更新自己的镖车
		private void UpdateSelfCar(EscortHeadDTO selfCarDTO)
		{
			// 清空自己的镖车
			ClearSelfCar();
			// 移除已经结束的镖车
			var tempFinishedList = CarStream.Filter(i => i.TimeTriggerInfo.Stoped || i.TimeTriggerInfo.Completed).ToList();
			// The list is taken first so removal does not change carSet while it is being
			// filtered.
			tempFinishedList.Stream().ForEach(i => carSet.RemoveData(i.EscortID)); // 已经结束的镖车
			// 更新或创建自己的镖车
			if (selfCarDTO.IsNotNull() && selfCarDTO.escortCarItemID > 0)
			{
				SelfCar = CreateEscortCar(selfCarDTO);
				InsertSelfCar();
			}
		}
		// 清空自己的镖车
		private void ClearSelfCar()
		{
			if (HasSelfCar)
			{
				carSet.RemoveData(SelfCar.EscortID);
				SelfCar.Dispose();
				SelfCar = null;
			}
		}
		// 移除镖车
		public void RemoveCar(long escortID)
		{
			if (HasCar(escortID))
			{
				// The own car goes through ClearSelfCar so SelfCar is reset together with the
				// removal.
				if (HasSelfCar && SelfCar.EscortID == escortID) // 如果是自己的镖车
				{
					ClearSelfCar();
				}
				else // 否则是别人的镖车
				{
					var tempCar = carSet.GetData(escortID);
					carSet.RemoveData(escortID);
					tempCar.Dispose();
					tempCar = null;
				}
			}
		}
		// 插入自己的镖车
		private void InsertSelfCar()
		{
			// The index is drawn between 0 and the current count, so the own car lands at a random
			// place in the list the view scrolls through.
			carSet.InsertData(CommonExtensions.Random(0, carSet.Count), SelfCar);
		}

		// 处理公会商队设置予以帮助结果
		private void HandleEscortSetHelpDTO(IntListDTO qualityIDs = null)
		{
			// A null list comes from the cancel path.
			EscortAgency.Update(qualityIDs);
		}

		#region Tools Method
		// 创建镖车
		private EscortCar CreateEscortCar(EscortHeadDTO dto)
		{
			var result = new EscortCar(GetCarModel(dto.escortCarItemID));
			// Each car gets its own random Y position for the view.
			result.Update(dto, GetPosY());
			// Registering the trigger starts the car's countdown; its Stoped or Completed state
			// later marks the car as finished.
			mTimeTriggerService.AddTimeTrigger(result.TimeTriggerInfo);
			return result;
		}
		private int GetPosY()
		{
			// The range comes from two local config values.
			return CommonExtensions.Random((int)Local.Ins["ESCORT_VIEW_CAR_POSY_MIN_VALUE"], (int)Local.Ins["ESCORT_VIEW_CAR_POSY_MAX_VALUE"]);
		}
		#endregion

		#region 劫镖
		public void Rob(long escortID, EmbattledDTO dto)
		{
			DoRob(escortID, dto).RunAsJob();
		}
		private IEnumerator<Yieldable> DoRob(long escortID, EmbattledDTO dto)
		{
			ServerResult result = mEscortRS.Rob(escortID, dto);
			yield return result;
			if (result.Succeed)
			{
				ViewService.CloseView(SGViewFacade.ESCORT_ROB);

				var resultDTO = result.Response.GetBody<EscortRobResultDTO>();
				// The success prompt is shown only after a winning rob.
				if (resultDTO.robWin)
				{
					// 等待战报界面关闭后
					var battleResultClose = false;
					// The flag is set by the battle result close event, and the wait below holds
					// the prompt until the battle report view is closed.
					mBattleEG.onResultClosed.AddHandler(() => { battleResultClose = true; }, 0, true);
					yield return Jobs.Wait(() => battleResultClose == true);

					ViewFacade.OpenPrompt("ESCORT_ROB_SUCCESS".GetLan());
				}
			}
		}
		#endregion

		#region 设置予以帮助
		public void EscortSetHelp(IntListDTO qualityIDs, EmbattledDTO embattled)
		{
			DoEscortSetHelp(qualityIDs, embattled).RunAsJob();
		}
		private IEnumerator<Yieldable> DoEscortSetHelp(IntListDTO qualityIDs, EmbattledDTO embattled)
		{
			if (SELF_TESTING)
			{
				HandleEscortSetHelpDTO(qualityIDs);
				ViewFacade.OpenPrompt("ESCORT_SET_HELP_SUCCESS_DESC".GetLan());
				yield break;
			}

			ServerResult result = mEscortRS.EscortSupport(qualityIDs, embattled);
			yield return result;
			if (result.Succeed)
			{
				HandleEscortSetHelpDTO(qualityIDs);
				ViewFacade.OpenPrompt("ESCORT_SET_HELP_SUCCESS_DESC".GetLan());
			}
		}
		#endregion

		#region 取消予以帮助
		/// <summary>
		/// Unlike the other actions, this returns the coroutine, and the caller must run it.
		/// </summary>
		public IEnumerator<Yieldable> DoCancelEscortHelp()
		{
			if (SELF_TESTING)
			{
				HandleEscortSetHelpDTO();
				ViewFacade.OpenPrompt("ESCORT_SET_HELP_CANCEL_SUCCESS_DESC".GetLan());
				yield break;
			}
		}
		#endregion

		#region 购买增益
		public void BuyGain(int itemID)
		{
			DoBuyGain(itemID).RunAsJob();
		}
		private IEnumerator<Yieldable> DoBuyGain(int itemID)
		{
			ServerResult result = mEscortRS.BuyGain(itemID);
			yield return result;
			if (result.Succeed)
				ViewFacade.OpenPrompt("COMMON_OPEN_SUCCESS_PROMPT".GetLan());
		}
		#endregion

		#region 请求假镖行数据
		private EscortAgencyDTO GetAgencyDTO()
		{
			var dto = new EscortAgencyDTO();

			// The selected car item is a random model.
			dto.escortCarItemID = GetRandomCarModel().ItemID;
			dto.escorts = new List<EscortHeadDTO>();
			// One random car is made per car model, so four models give four cars.
			CarModelList.Stream().ForEach(i => dto.escorts.Add(GetEscortHeadDTO()));
			dto.gains = new List<EscortGainDTO>();
			dto.gains.Add(GetEscortGainDTO());
			return dto;
		}
		private EscortDTO GetEscortDTO(string playerName = "", int carItemID = 0)
		{
			var result = new EscortDTO();
			result.id = GetID();
			// A blank name falls back to the new ID as text, for example "7".
			result.playerName = !playerName.IsBlank() ? playerName : result.id.ToString();
			var tempEscortCarModel = carItemID > 0 ? mItemService.GetItemModel<EscortCarModel>(carItemID) : GetRandomCarModel();
			result.escortCarItemID = tempEscortCarModel.ItemID;
			result.trigger = GetTimeTriggerDTO(tempEscortCarModel.TimeDuration);
			result.troops = GetTroopsThumbDTO();
			return result;
		}
		private EscortHeadDTO GetEscortHeadDTO(string playerName = "", int carItemID = 0)
		{
			var result = new EscortHeadDTO();
			result.id = GetID();
			result.playerName = !playerName.IsBlank() ? playerName : result.id.ToString();
			var tempEscortCarModel = carItemID > 0 ? mItemService.GetItemModel<EscortCarModel>(carItemID) : GetRandomCarModel();
			result.escortCarItemID = tempEscortCarModel.ItemID;
			result.trigger = GetTimeTriggerDTO(tempEscortCarModel.TimeDuration);
			return result;
		}
		public EscortCarModel GetRandomCarModel()
		{
			// A draw from Random(0, 100) taken modulo the model count, so a draw of 57 with 4
			// models picks index 1.
			return CarModelList[CommonExtensions.Random(0, 100) % CarModelList.Count];
		}
		private TimeTriggerDTO GetTimeTriggerDTO(long time)
		{
			var result = new TimeTriggerDTO();
			// All four timing fields get the same value, so the countdown starts full.
			result.remain = time;
			result.duration = time;
			result.endRemain = time;
			result.totalDuration = time;
			return result;
		}
		private TroopsThumbDTO GetTroopsThumbDTO()
		{
			var result = new TroopsThumbDTO();
			result.form = new FormThumbDTO();
			return result;
		}
		private EscortGainDTO GetEscortGainDTO()
		{
			var result = new EscortGainDTO();
			result.itemID = SGItemType.ESCORT_GAIN.ToInt() + 1;
			result.timeTrigger = GetTimeTriggerDTO(3600000);
			return result;
		}
		public EscortHelperListDTO GetEscortHelperListDTO(int pageSize)
		{
			var result = new EscortHelperListDTO();
			result.escortHelpers = new List<EscortHelperDTO>();
			// pageSize counts down to zero, so a value of zero or less gives an empty list.
			for (; pageSize > 0; pageSize--)
				result.escortHelpers.Add(GetEscortHelperDTO());
			return result;
		}
		private EscortHelperDTO GetEscortHelperDTO()
		{
			var res = new EscortHelperDTO();
			res.playerID = GetID();
			res.playerName = res.playerID.ToString();
			res.genderID = 1;
			res.troops = GetTroopsThumbDTO();
			return res;
		}
		private long GetID()
		{
			// Pre-increment gives IDs 1, 2, 3 and so on, unique for the life of this service.
			return ++id;
		}
		#endregion
	}
}
