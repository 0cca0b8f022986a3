/*
 * Holds the client-side state of one resource kind, built around its ResourcesModel. The values
 * are publicly read-only and change only through the InnerResource interface. The resources
 * service reaches that interface via Inner to apply either a full snapshot or a pushed change.
 * Only the pushed-change path raises onResourcesChanged, so listeners hear nothing when a snapshot
 * is loaded.
 */
using Assets.Src.Core.Framework.Domain;
using Assets.Src.SG.Server.Enum;
using Assets.Src.SG.System;
using Assets.Src.SG.Server.DTO;
namespace Assets.Src.SG.M.MResources.Domain {
	using SG.System.Domain;
	using M.MProduction.Domain;

	internal class Resource : BasicItem<ResourcesModel>, InnerResource {
		public Resource(ResourcesModel model) : base(model) { }

		public long Number { get; private set; }
		public long MaxNumber { get; private set; }
		public long ProduceNum { get; private set; }
		public long BasicProduceNum { get; private set; }
		public long ProtectNum { get; private set; }
		public long LastProduceAt { get; private set; }
		public long ProducePoint { get; private set; }
		public int BuyTimes { get; private set; }
		public int BuyMaxTimes { get; private set; }
		public long NextRcoverTime { get; private set; }
		/// <summary>
		/// Formats as current/max: Number 120 and MaxNumber 500 give 120/500.
		/// </summary>
		public string NumberAndMaxNumberStr { get { return Number + "/" + MaxNumber; } }
		public int TurnPoints { get; private set; }
		public int NextTimeTurnPoints { get; private set; }

		public bool HasNum() {
			return Number > 0;
		}

		public override long ID {
			get { return ItemID; }
		}

		/// <summary>
		/// Reports Number for the cost and prestige demand types; every other demand type gets 0.
		/// </summary>
		public override long GetDemandValue(SGDemandType demandType) {
			if (demandType.IsIn(SGDemandType.COST_DEMAND_GE, SGDemandType.PRESTIGE_GE))
				return Number;
			return 0;
		}

		#region InnerResource

		public InnerResource Inner { get { return this; } }

		/// <summary>
		/// In a snapshot update the DTO's produceNum goes into BasicProduceNum, not ProduceNum, and
		/// no change event is raised.
		/// </summary>
		void InnerResource.UpdateResources(ResourcesDTO dto) {
			Number = dto.number;
			MaxNumber = dto.maxNumber;
			BasicProduceNum = dto.produceNum;
			BuyTimes = dto.buyTimes;
			BuyMaxTimes = dto.buyMaxTimes;
			TurnPoints = dto.points;
			NextTimeTurnPoints = dto.nextTurnTimePoints;
			CapacityStore.Ins.AddOrUpdateSupplier(dto.capacityItem);
		}

		void InnerResource.UpdateResourcesAlter(ResourcesAlterDTO dto) {
			Number = dto.current;
			MaxNumber = dto.maxNum;
			BuyTimes = dto.buyTimes;
			TurnPoints = dto.points;
			NextTimeTurnPoints = dto.nextTurnTimePoints;
			BuyMaxTimes = dto.buyMaxTimes;
			CapacityStore.Ins.AddOrUpdateSupplier(dto.capacityItem);
			// Raised after every field is assigned, so handlers read the new Number and MaxNumber;
			// the last argument is the DTO's alter value.
			E.onResourcesChanged.Trigger(this, Number, MaxNumber, dto.alter);
		}

		void InnerResource.UpdateProtectNum(long num) {
			ProtectNum = num;
		}

		void InnerResource.UpdateProduceNum(long num) {
			ProduceNum = num;
		}

		/// <summary>
		/// Looked up through EventHelper on every access rather than cached.
		/// </summary>
		private ResourcesEventGroup E { get { return EventHelper.Ins.Get<ResourcesEventGroup>(); } }
		#endregion
	}
}
