/*
 * Holds the client-side state of one production building: its produce tasks, kept in a dictionary
 * keyed by task ID, plus capacity and supplier values that it reads from and writes to the shared
 * CapacityStore under its item ID. Tasks come in through PutTask and leave through RemoveTask,
 * RemoveTasksExcept or RemoveInProductionTasks. Each removal calls OnRemoved on the task and
 * raises onTaskRemoved. Whether the producer is busy is worked out from its tasks on each read,
 * not stored. ProducerModel is the serialized config row, whose string fields are parsed to enums
 * when read, and Product wraps one product DTO.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using FF.IOC;
using FF.Event;
using FF.Pool;
using FF.Common;
using FF.Common.Stream;
using Assets.Src.Core.Framework.Domain;
using Assets.Src.Core.Framework;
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

namespace Assets.Src.SG.M.MProduction.Domain
{
	/// <summary>
	/// Implements Item. ID and ItemID both return the constructor's item ID, while Alias, Name,
	/// Single and GetDemandValue return fixed values: empty strings, false and zero.
	/// </summary>
	public class Producer:Item
	{
		private int mItemID;
		public ProducerType Type
		{
			get
			{
				return mType;
			}
		}
		private ProducerType mType;
		private Dictionary<long, ProduceTask> mTaskMap = new Dictionary<long, ProduceTask>();
		/// <summary>
		/// Private, so inside this class instances are built only by ForDTO, which also sets the
		/// producer type.
		/// </summary>
		private Producer (int itemID)
		{
			mItemID = itemID;
		}

		public static Producer ForDTO (ProducerDTO dto)
		{
			var p = new Producer (dto.itemID);
			p.mType = (ProducerType)dto.producerType;
			return p;
		}

		/// <summary>
		/// 为专属生产建筑生成物品
		/// </summary>
		public int GeneralItemID { get; set; }
		/// <summary>
		/// 为专属生产建筑生成物品时的资源投入强度
		/// </summary>
		public int GeneralIntensity { get; set; }

		/// <summary>
		/// Returns the task it was given, so callers can chain on it. OnProducerDTO uses this to
		/// collect the IDs to keep. If the ID already exists, the old task's OnRemoved runs and the
		/// new task takes its slot, but neither onTaskAdded nor onTaskRemoved fires. Only a new ID
		/// raises onTaskAdded.
		/// </summary>
		public ProduceTask PutTask (ProduceTask task)
		{
			ProduceTask origin;
			if (mTaskMap.TryGetValue (task.ID, out origin)) {
				ProduceTask_internal origin_i = origin;
				mTaskMap.Remove (task.ID);
				origin_i.OnRemoved ();
				mTaskMap.Add (task.ID, task);
			} else {
				mTaskMap.Add (task.ID, task);
				E.onTaskAdded.Trigger (this, task);
			}
			return task;
		}

		public bool HasTask (long taskID)
		{
			return mTaskMap.ContainsKey (taskID);
		}

		public ProduceTask GetTask (long taskID)
		{
			// The dictionary indexer throws KeyNotFoundException for an unknown ID, so call
			// HasTask first when the ID may be stale.
			return mTaskMap [taskID];
		}

		public ProduceTask GetTaskInProduction ()
		{
			// Because of the InProduction check, the filter has at least one match by the time
			// GetFirst is read. Otherwise the method returns null.
			if (InProduction) {
				return GetAllTasks ().Stream ().Filter (delegate(ProduceTask task) {
					return task.InProduction;
				}).GetFirst ().Value;
			} else {
				return null;
			}
		}

		public void RemoveTask (long taskID)
		{
			ProduceTask task;
			if (mTaskMap.TryGetValue (taskID, out task)) {
				mTaskMap.Remove (taskID);
				((ProduceTask_internal)task).OnRemoved ();
				E.onTaskRemoved.Trigger (this, task);
			}
		}

		/// <summary>
		/// Drops every task whose ID is not in exceptIDs. For example, local tasks {1,2,3} with
		/// exceptIDs {2,3} removes only task 1.
		/// </summary>
		public void RemoveTasksExcept (HashSet<long> exceptIDs)
		{
			// The keys are copied first because RemoveTask changes the dictionary, which would
			// break a live enumeration of it.
			var removeIDs = new List<long> (mTaskMap.Keys);
			foreach (long removeID in removeIDs) {
				if (!exceptIDs.Contains (removeID)) {
					RemoveTask (removeID);
				}
			}
		}

		public void RemoveInProductionTasks ()
		{
			// Copies the values before removing, for the same reason as the key copy in
			// RemoveTasksExcept.
			var removeIDs = new List<ProduceTask> (mTaskMap.Values);
			foreach (ProduceTask task in removeIDs) {
				if (task.InProduction) {
					RemoveTask (task.ID);
				}
			}
		}

		public IList<ProduceTask> GetAllTasks ()
		{
			// Builds a new list sorted by ascending task ID. For example, keys 7, 3 and 5 come
			// back as 3, 5, 7.
			return mTaskMap.Stream ().Map (delegate(KeyValuePair<long, ProduceTask> i) {
				return i.Value;
			}).Sort (delegate(ProduceTask x, ProduceTask y) {
				return x.ID >= y.ID ? 1 : -1;
			}).ToList ();
		}

		/// <summary>
		/// Adds up LocalNumber across the tasks that have itemID as a product. Returns 0 when no
		/// task matches.
		/// </summary>
		public int CountProductLocalNumber (int itemID)
		{
			int cnt = 0;
			foreach (ProduceTask task in mTaskMap.Values) {
				if (task.HasProduct (itemID)) {
					cnt += task.LocalNumber;
				}
			}
			return cnt;
		}

		public bool InProduction {
			get {
				// Builds the sorted task list twice on every read. The result is true only when at
				// least one task reports InProduction.
				return GetAllTasks ().IsNotBlank () && GetAllTasks ().Stream ().MatchAny (delegate(ProduceTask task) {
					return task.InProduction;
				});
			}
		}

		public long ID {
			get {
				return mItemID;
			}
		}

		public int ItemID {
			get {
				return mItemID;
			}
		}

		public string Alias {
			get {
				return string.Empty;
			}
		}

		public SGItemType ItemType {
			get {
				return SGItemTypes.ForItemID (mItemID);
			}
		}

		public string Name {
			get {
				return string.Empty;
			}
		}

		public bool Single {
			get {
				return false;
			}
		}

		public long GetDemandValue (SGDemandType demandType)
		{
			return 0;
		}

		/// <summary>
		/// Looked up from EventHelper on every access rather than cached in a field.
		/// </summary>
		private ProductionEventGroup E {
			get {
				return EventHelper.Ins.Get<ProductionEventGroup> ();
			}
		}

		/// <summary>
		/// The capacity getters pass this producer's ID to CapacityStore, so their results reflect
		/// whatever ProductionService last pushed into the store.
		/// </summary>
		public int GetValue (CapacityType type)
		{
			return CapacityStore.Ins.GetSupplierValue (ID, type);
		}

		public int GetBaseCapacity (CapacityType type)
		{
			return CapacityStore.Ins.GetBaseCapacity (ID, type);
		}

		public int GetFinalCapacity (CapacityType type)
		{
			return CapacityStore.Ins.GetFinalCapacity (ID, type);
		}

		public int GetFinalCapacity (CapacityType type, int baseValue)
		{
			return CapacityStore.Ins.GetFinalCapacity (ID, type, baseValue);
		}

		/// <summary>
		/// Kept in CapacityStore, not on this object. The setter overwrites the goal supplier list
		/// stored for this ID.
		/// </summary>
		public IList<long> SupplierIDs {
			get {
				return CapacityStore.Ins.GetGoalSupplierIDs (ID);
			}
			set {
				CapacityStore.Ins.SetGoalSupplierIDs (ID, value);
			}
		}
	}


	/// <summary>
	/// The enum fields are kept as strings and parsed with ToEnum on every read.
	/// </summary>
	[Serializable]
	class ProducerModel:BasicItemModel
	{
		[SerializeField]
		string producerType;
		[SerializeField]
		string itemType;
		[SerializeField]
		string nextOpenTaskVipFx;
		/// <summary>
		/// taskNumFx and nextOpenTaskVipFx hold formula text that ProductionService evaluates with
		/// LuaUtils.RunFxGetInt.
		/// </summary>
		[SerializeField]
		string taskNumFx;

		public ProducerModel ()
		{
		}
		
		public override SGItemType ItemType {
			get {
				return itemType.ToEnum<SGItemType> ();
			}
		}

		public ProducerType ProducerType {
			get {
				return producerType.ToEnum<ProducerType> ();
			}
		}

		public string NextOpenTaskVipFx {
			get {
				return nextOpenTaskVipFx;
			}
		}

		public string TaskNumFx {
			get {
				return taskNumFx;
			}
		}
	}

	/// <summary>
	/// Cannot change after ForProductDTO copies the item ID and output from the DTO.
	/// </summary>
	public class Product
	{
		int mItemID;
		public int ItemID {
			get {
				return mItemID;
			}
		}

		long mOutput;
		public long Output {
			get {
				return mOutput;
			}
		}

		private Product ()
		{
		}

		public static Product ForProductDTO (ProductDTO dto)
		{
			var p = new Product ();
			p.mItemID = dto.itemID;
			p.mOutput = dto.output;
			return p;
		}
	}
}
