/*
 * Declares the building module's events: changes, entry, level-ups, state changes, successful
 * queue speed-ups, and build-queue and auto-build changes. Each is a read-only field filled once
 * by the constructor.
 */
using Assets.Src.Core.Framework;
using Assets.Src.SG.M.MBuilding.Domain;
using FF.Event;

namespace Assets.Src.SG.M.MBuilding {
	class BuildingEventGroup : EventGroup {
		public readonly Event<Building> onChanged;
		public readonly Event<Building> onEntry;
		public readonly Event<Building, int> onLevelUp;
		public readonly Event<Building, BuildingState> onStateChanged;
		public readonly Event<BuildQueue, Building> onSpeedUpSucceed;
		public readonly Event<object> onBuildQueueChanged;
		public readonly Event<object> onAutoBuildChanged;

		/// <summary>
		/// Every declared event must get its own InitEvent call here, because readonly fields can
		/// only be assigned in the constructor.
		/// </summary>
		public BuildingEventGroup(){
			this.InitEvent (out onChanged);
			this.InitEvent (out onEntry);
			this.InitEvent (out onLevelUp);
			this.InitEvent (out onStateChanged);
			this.InitEvent (out onSpeedUpSucceed);
			this.InitEvent (out onAutoBuildChanged);
			this.InitEvent (out onBuildQueueChanged);
		}
	}
}
