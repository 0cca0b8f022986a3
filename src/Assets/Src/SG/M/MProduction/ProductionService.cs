/*
 * Keeps the client's map of producers in step with the server and passes player actions on to
 * ProduceRemoteService. Start builds the map, reads which producer types need explicit output
 * calls, and subscribes to server pushes, time-trigger steps and completions, and boot finish. It
 * then loads any producer list already in the game DTO. Stop unsubscribes and drops the map.
 * Server pushes create producers, replace task sets, update single tasks or clear in-production
 * tasks. Time-trigger steps advance task counts and raise production events.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using FF.IOC;
using FF.IOC.Injection;
using FF.Event;
using FF.Pool;
using FF.Common;
using FF.Common.Stream;
using FF.Worker;
using Assets.Src.Core.Common;
using Assets.Src.Core.Framework;
using Assets.Src.Core.Framework.Domain;
using Assets.Src.SG.Server.DTO;
using Assets.Src.SG.Server.Enum;
using Assets.Src.SG.Server.Service;
using Assets.Src.SG.System.Domain;
using Assets.Src.SG.System;
using static Assets.Src.SG.System.ServerService;
using Assets.Src.SG.M.MBattle.Domain;
using Assets.Src.SG.M.MCommon;
using Assets.Src.SG.M.MVip;
using Assets.Src.SG.M.MBuilding.Domain;
using Assets.Src.SG.M.MBuilding;
using Assets.Src.SG.M.MBattle;
using Assets.Src.SG.M.MProduction.Domain;

namespace Assets.Src.SG.M.MProduction
{
	class ProductionService:Service
	{
		[Inject(false)]
		SystemEventGroup mSEG;
		[Inject(false)]
		ProductionEventGroup mPEG;
		[Inject(false)]
		CommonEventGroup mCEG;
		[Inject(false)]
		TimeTriggerEventGroup mTimeTriggerEG;
		[Inject(false)]
		ProduceRemoteService mProduceRS;
		[Inject(false)]
		GameDTOHolder gameDTOHolder;
		[Inject(false)]
		TimeTriggerService mTimeTriggerService;
		[Inject(false)]
		FloatService mFS;
		[Inject(false)]
		ItemService mItemService;
		[Inject(false)]
		VipService mVipService;
		[Inject(false)]
		SGViewFacade ViewFacade;

		/// <summary>
		/// Keyed by producer item ID. It is null before Start and after Stop, so the lookups below
		/// must only be used between the two.
		/// </summary>
		Dictionary<int,Producer> mProducerMap;
		/// <summary>
		/// Producer types whose count changes must be reported to the server through Output. The
		/// set is filled at Start from a comma-separated localized string.
		/// </summary>
		HashSet<ProducerType> mNeedOutputTypes;
		public ProductionService()
		{
		}

		public bool HasProducer (int producerItemID)
		{
			return mProducerMap.ContainsKey (producerItemID);
		}

		public Producer GetProducer (int producerItemID)
		{
			return mProducerMap.Get (producerItemID);
		}

		public bool CheckInProduction (int producerItemID)
		{
			return HasProducer (producerItemID) && GetProducer (producerItemID).InProduction;
		}

		public Stream<Producer> GetProducers(ProducerType type)
		{
			return mProducerMap.Values.Stream().Filter(
				delegate(Producer producer) 
				{
					return producer.Type == type;
				});
		}

		/// <summary>
		/// Returns at once. The job reports back through the callback after the server answers.
		/// </summary>
		public void SpeedUp (int producerItemID, ProduceSpeedType type, Action<bool> callback = null)
		{
			JobCenter.Ins.RunJob (DoSpeedUp (producerItemID, type, callback));
		}

		IEnumerator<Yieldable> DoSpeedUp (int producerItemID, ProduceSpeedType type, Action<bool> callback = null)
		{
			ServerResult result = mProduceRS.SpeedUp(producerItemID, (int)type);
			yield return result;
			// VIP speed-ups also play a sound, and every successful speed-up shows a floating
			// message. The callback still runs on failure, with false.
			if (result.Succeed) {
				if (type.IsIn (ProduceSpeedType.GOODS_PRODUCE_SPEED_UP_VIP, ProduceSpeedType.SCIENCE_PRODUCE_SPEED_UP_VIP, ProduceSpeedType.SOLDIER_TRANSFORM_SPEED_UP_VIP)) {
					AudioService.Ins.PlayAudio (SGAudioType.EFFECT_UI_SPEEDUP_221);
				}
				mFS.Float (CommonExtensions.GetLan("COMMON_SPEEDUPVIEW_SPEEDUP_SUCC"));
			}
			if (callback.IsNotNull ()) {
				callback (result.Succeed);
			}
		}

		public void SpeedUpByGoods (int producerItemID, CostStuffDTO dto, ProduceSpeedType type, Action<bool> callback = null)
		{
			JobCenter.Ins.RunJob (DoSpeedUpByGoods (producerItemID,dto, type, callback));
		}

		IEnumerator<Yieldable> DoSpeedUpByGoods (int producerItemID,CostStuffDTO dto, ProduceSpeedType type, Action<bool> callback = null)
		{
			ServerResult result = mProduceRS.SpeedUpByGoods(producerItemID,dto, (int)type);
			yield return result;
			if (callback.IsNotNull ()) {
				callback (result.Succeed);
			}
		}

		public void Produce (int producerItemID, int productItemID, int num)
		{
			mProduceRS.Produce (producerItemID, productItemID, num);
		}

		/// <summary>
		/// Cancels the local task first, then sends the cancel request to the server.
		/// </summary>
		public void Cancel (int producerItemID, long taskID)
		{
			GetProducer (producerItemID).GetTask (taskID).Cancel ();
			mProduceRS.Cancel (producerItemID, taskID);
		}

		public int CountProductLocalNumber (int itemID)
		{
			int cnt = 0;
			foreach (Producer prouder in mProducerMap.Values) {
				cnt += prouder.CountProductLocalNumber (itemID);
			}
			return cnt;
		}

		/// <summary>
		/// Each DTO type is tested separately with is, so a push is routed by the runtime type of
		/// its body.
		/// </summary>
		void OnPush (ServerPushService sps, Response response)
		{
			if (response.Body is ProducerDTO) {
				OnProducerDTO (response.GetBody<ProducerDTO> ());
			}
			if (response.Body is ProducerUpgradeDTO) {
				var dto = response.GetBody<ProducerUpgradeDTO> ();
				// Producer IDs arrive as long and are narrowed to the int key used by the map.
				Producer producer = GetProducer ((int)dto.id);
				producer.SupplierIDs = dto.suppliers;
				CapacityStore.Ins.AddOrUpdateSupplier (dto.capacityItem);
			}
			if (response.Body is ProducerAlterDTO) {
				var dto = response.GetBody<ProducerAlterDTO> ();
				Producer producer = GetProducer ((int)dto.id);
				if (dto.timeTrigger.IsNull ()) {
					//有些时候这个服务器会发送一个ProducerAlterDTO来终止额外资源的生产。对应的timeTrigger会为null
					producer.RemoveInProductionTasks ();
				} else {
					// With a trigger present, the running task is updated in place with the new
					// task data and trigger rather than replaced.
					ProduceTask_internal currentTask = producer.GetTask (dto.currentTask.id);
					currentTask.Update (dto.currentTask, dto.timeTrigger);
				}
			}
			if (response.Body is ProduceTaskAddDTO) {
				var dto = response.GetBody<ProduceTaskAddDTO> ();
				Producer producer = GetProducer ((int)dto.id);
				// Built with a null time trigger, the same way OnProducerDTO builds waiting tasks.
				ProduceTask task = ProduceTask.ForProduceTaskDTO (producer.ItemID, dto.task, null);
				producer.PutTask (task);
			}
			if (response.Body is ProduceTaskRemoveDTO) {
				var dto = response.GetBody<ProduceTaskRemoveDTO> ();
				Producer producer = GetProducer ((int)dto.id);
				producer.RemoveTask (dto.taskID);
			}
			if (response.Body is ProducerStopDTO) {
				var dto = response.GetBody<ProducerStopDTO> ();
				Producer producer = GetProducer ((int)dto.id);
				// Only GENERAL_EXP producers clear their general item and intensity. Every stopped
				// producer loses its in-production tasks.
				if (producer.Type == ProducerType.GENERAL_EXP) {
					producer.GeneralItemID = 0;
					producer.GeneralIntensity = 0;
				}
				producer.RemoveInProductionTasks ();
			}
		}

		/// <summary>
		/// Applies a full snapshot. The current task and the waiting tasks are put by ID, and
		/// afterwards any local task missing from the snapshot is removed. For example, local tasks
		/// {4,5} with current task 5 and waiting task 6 leaves {5,6} and removes 4.
		/// </summary>
		void OnProducerDTO (ProducerDTO producerDTO)
		{
			Producer producer = GetOrNewProducer (producerDTO);
			producer.GeneralItemID = producerDTO.generalID;
			producer.GeneralIntensity = producerDTO.intensity;
			producer.SupplierIDs = producerDTO.suppliers;
			CapacityStore.Ins.AddOrUpdateSupplier (producerDTO.capacityItem);
			HashSet<long> taskIDs = new HashSet<long> ();
			//非队列化生产任务
			if (producerDTO.currentTask.IsNotNull ()) {
				ProduceTask currentTask = ProduceTask.ForProduceTaskDTO (producer.ItemID, producerDTO.currentTask, producerDTO.timeTrigger);
				taskIDs.Add (producer.PutTask (currentTask).ID);
				// Only the current task's trigger is registered with the time-trigger service.
				// Waiting tasks are built without one.
				mTimeTriggerService.AddTimeTrigger (((ProduceTask_internal)currentTask).TimeTrigger);
			}
			if (producerDTO.waitingTasks.IsNotBlank ()) {
				foreach (ProduceTaskDTO waitingTaskDTO in producerDTO.waitingTasks) {
					ProduceTask waitingTask = ProduceTask.ForProduceTaskDTO (producer.ItemID, waitingTaskDTO, null);
					taskIDs.Add (producer.PutTask (waitingTask).ID);
				}
			}
			producer.RemoveTasksExcept (taskIDs);
		}

		void OnProducerListDTO (ProducerListDTO producerListDTO)
		{
			if (producerListDTO.producerList.IsNotBlank ()) {
				foreach (ProducerDTO producerDTO in gameDTOHolder.GameDTO.producerList.producerList) {
					OnProducerDTO (producerDTO);
				}
			}
		}

		/// <summary>
		/// Triggers of other types are ignored, and the trigger's data is read as the ProduceTask.
		/// An increment of 0 from UpdateNumber skips both onNumberChanged and the Output request.
		/// onProduceStep fires on every produce step either way.
		/// </summary>
		void OnStep (TimeTrigger timeTrigger)
		{
			if (timeTrigger.Type != TimeTriggerType.PRODUCE) {
				return;
			}
			ProduceTask task = timeTrigger.GetData<ProduceTask> ();
			Producer producer = GetProducer (task.ProducerItemID);
			int inc = task.UpdateNumber ();
			if (inc != 0) {
				mPEG.onNumberChanged.Trigger (producer, task, task.Number, task.LocalNumber, inc);
				if (mNeedOutputTypes.Contains (producer.Type)) {
					mProduceRS.Output (producer.ItemID);
				}
			}
			mPEG.onProduceStep.Trigger (producer);
		}

		/// <summary>
		/// When a produce trigger completes, asks the server to output everything through
		/// OutputAllUntil, the same request sent on boot finish.
		/// </summary>
		void OnCompleted (TimeTrigger timeTrigger)
		{
			if (timeTrigger.Type != TimeTriggerType.PRODUCE) {
				return;
			}
			ProduceTask task = timeTrigger.GetData<ProduceTask> ();
			mProduceRS.OutputAllUntil ();
		}

		/// <summary>
		/// Reuses an existing producer so that its task map carries across snapshots. A new
		/// producer is created and stored only for an unknown item ID.
		/// </summary>
		Producer GetOrNewProducer (ProducerDTO dto)
		{
			if (HasProducer (dto.itemID)) {
				return GetProducer (dto.itemID);
			} else {
				Producer producer = Producer.ForDTO (dto);
				mProducerMap.Add (dto.itemID, producer);
				return producer;
			}
		}

		void OnBootFinishHandler ()
		{
			mProduceRS.OutputAllUntil ();
		}

		public void ShowMaxProducerTaskPrompt ()
		{
			// If the task count at the current VIP level already equals the cap, shows the error
			// text. Otherwise it opens a recharge prompt naming the VIP level that opens the next
			// task slot.
			if (GetProducerTaskNum (mVipService.VipLevel) >= GetProducerMaxTaskNum ()) {
				ViewFacade.OpenPrompt (CommonExtensions.GetLan ("ERRORCODE_1075004"));
			} else {
				string vipPromptString = CommonExtensions.GetLan ("PRODUCER_NEXT_OPEN_TASK_NUM_VIP_LEVEL_PROMPT").Formatx (new object[] { GetNextOpenTaskNumVipLevel () });
				ViewFacade.OpenCommonOperationPrompt (OperationPromptType.RECHARGE, vipPromptString);
			}
		}

		public int GetProducerMaxTaskNum ()
		{
			// Runs the task-count formula with vipLevel set to int.MaxValue to get the cap at the
			// highest level.
			return GetProducerTaskNum (int.MaxValue);
		}

		public int GetProducerTaskNum (int vipLevel)
		{
			// Uses the first SOLDIER_PRODUCER model's formula for all producers, passing vipLevel
			// to the script under the name "vipLevel".
			ProducerModel model = mItemService.GetItemModels<ProducerModel> (SGItemType.SOLDIER_PRODUCER, null).Stream ().GetFirst ().Value;
			string fx = model.TaskNumFx;
			{
				Dictionary<string, object> param = new Dictionary<string, object> ();
				param.Add ("vipLevel", vipLevel);
				return LuaUtils.RunFxGetInt (fx, param);
			}
		}

		public int GetNextOpenTaskNumVipLevel ()
		{
			ProducerModel model = mItemService.GetItemModels<ProducerModel> (SGItemType.SOLDIER_PRODUCER, null).Stream ().GetFirst ().Value;
			// Passes the current task count as "num" and returns the VIP level that the formula
			// computes.
			string fx = model.NextOpenTaskVipFx;
			{
				Dictionary<string, object> param = new Dictionary<string, object> ();
				param.Add ("num", GetProducerTaskNum (mVipService.VipLevel));
				return LuaUtils.RunFxGetInt (fx, param);
			}
		}

		#region Service implementation
		/// <summary>
		/// The map and the output-type set are created before any handler is attached or the
		/// initial list is loaded, because every handler reads them.
		/// </summary>
		IEnumerator<Yieldable> Service.Start ()
		{
			mProducerMap = new Dictionary<int, Producer> ();
			// For example, the text "A,B" yields a set of two ProducerType values, each parsed
			// with ToEnum.
			mNeedOutputTypes = CommonExtensions.GetLan ("PRODUCTION_NEED_OUTPUT_PRODUCER_TYPE").Split(',').Stream().Map<ProducerType>(CommonExtensions.ToEnum<ProducerType>).ToSet();
			mSEG.onPush.AddHandler (OnPush);
			mTimeTriggerEG.onStep.AddHandler (OnStep);
			mTimeTriggerEG.onCompleted.AddHandler (OnCompleted);
			mSEG.onBootFinish.AddHandler (OnBootFinishHandler, 0, true);
			if (gameDTOHolder.GameDTO.producerList.IsNotNull ()) {
				OnProducerListDTO (gameDTOHolder.GameDTO.producerList);
			}
			yield break;
		}

		void Service.Stop ()
		{
			mSEG.onPush.RemoveHandler (OnPush);
			mTimeTriggerEG.onStep.RemoveHandler (OnStep);
			mTimeTriggerEG.onCompleted.RemoveHandler (OnCompleted);
			mSEG.onBootFinish.RemoveHandler (OnBootFinishHandler);

			// Handlers are removed before the map is cleared, so no push or trigger reaches a null
			// map.
			mProducerMap = null;
		}
		#endregion
	}
}
