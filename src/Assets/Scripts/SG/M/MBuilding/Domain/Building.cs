/*
 * Wraps a building's serialized model with runtime state: level, state, build cooldown, type model
 * and a display string. Outside code sets that state only through the explicitly implemented
 * InnerBuilding members, reached via the Inner property or a cast. Level increases and state
 * changes are announced on the shared BuildingEventGroup, and descriptive text is assembled from
 * the type model with capacity values filled in.
 */
using Assets.Src.Core.Common;
using Assets.Src.Core.Framework.Domain;
using Assets.Src.SG.Server.Enum;
using Assets.Src.SG.System;

namespace Assets.Src.SG.M.MBuilding.Domain {
	[SLua.CustomLuaClass]
	public class Building : BasicItem<BuildingModel>, InnerBuilding {
		private int mLevel;
		private long mBuildCD;
		private BuildingTypeModel mTypeModel;
		private BuildingState mState;
		//dynamic
		private string mShowInfo;

		public Building(BuildingModel model) : base(model) {
		}

		/* inner */
		public InnerBuilding Inner {
			get {
				return this;
			}
		}
		
		public override long ID {
			get {
				return Model.ItemID;
			}
		}

		public override string Name {
			get {
				// The type model stays null until SetTypeModel is called, so Name falls back to an
				// empty string.
				if(TypeModel.IsNotNull()) {
					return TypeModel.Name;
				}
				return string.Empty;
			}
		}
		
		public BuildingTypeModel TypeModel {
			get {
				return mTypeModel;
			}
		}
		
		
		
		
		
		
		
		
		
		
//ff @property(get):Level: Int, BuildCD: Long
		public int Level {
			get {
				return mLevel;
			}
		}
		
		public long BuildCD {
			get {
				// The raw cooldown is narrowed to int and passed through the player's BUILD_CD
				// capacity adjustment on every read, so callers get the adjusted value rather than
				// the one set by SetBuildCD.
				return CapacityStore.Ins.GetPlayerFinalCapacity(CapacityType.BUILD_CD, (int) mBuildCD);
			}
		}
//ff end

		public string DetaiDesc {
			get {
				// DescCapacity holds comma-separated CapacityType names; each is resolved to a
				// value, formatted, and passed in order as an argument to DetailDesc.
				if(TypeModel.DescCapacity.IsNotBlank()) {
					var typeCapacityArr = TypeModel.DescCapacity.Split(',');
					var capacityArr = new object[typeCapacityArr.Length];
					for(int i = 0; i < typeCapacityArr.Length; i++) {
						var type = typeCapacityArr[i].ToEnum<CapacityType>();
						var value = GetValue(type);
						// For a building with a producer, only the first listed capacity uses the
						// supplier value instead of GetValue.
						if(Model.ProducerID > 0 && i == 0) {
							value = CapacityStore.Ins.GetSupplierValue(Model.ProducerID, type);
						}
						capacityArr[i] = CapacityTypes.ToString(type, value);
					}
					return TypeModel.DetailDesc.Formatx(capacityArr);
				}
				return TypeModel.DetailDesc;
			}
		}
		

		public int MaxLevel {
			get {
				return TypeModel.MaxLevel;
			}
		}
		
		public bool IsMaxLevel() {
			return Level >= MaxLevel;
		}
		
		public BuildingState State {
			get {
				return mState;
			}
		}
		
		public bool Builded {
			get {
				return State == BuildingState.BUILDED;
			}
		}
		
		public bool IsMoreUpgrade {
			get {
				// Several allowed types are not enough on their own; the model must also be
				// rebuildable.
				return Model.AllowedBuildingTypes.Count > 1 && Model.Rebuildable;
			}
		}
		
		public bool IsOnlyUpgradeBuilding {
			get {
				var type = TypeModel.Type;
				return type == BuildingType.IMPERIAL_CITY || type == BuildingType.STORAGE;

			}
		}
		
		public override long GetDemandValue(SGDemandType demandType) {
			if(demandType == SGDemandType.BUILDING_LEVEL_GE) {
				return Level;
			}
			return 0;
		}

		//inner realize
		void InnerBuilding.SetTypeModel(BuildingTypeModel typeModel) {
			mTypeModel = typeModel;
		}
		
		//inner by service
		void InnerBuilding.ChangeLevel(int newLevel) {
			if(mLevel != newLevel) {
				var oldLevel = mLevel;
				mLevel = newLevel;
				// Only increases fire onLevelUp, carrying the old level; a decrease updates the
				// level silently.
				if(mLevel > oldLevel) { 
					E.onLevelUp.Trigger(this, oldLevel);
				}
			}
		}

		//inner by service
		void InnerBuilding.ChangeState(BuildingState newState) {
			// Setting the same state again fires nothing.
			if(mState != newState) {
				var oldState = mState;
				mState = newState;
				E.onStateChanged.Trigger(this, oldState);
			}
		}
		
		//inner by service
		void InnerBuilding.SetBuildCD(long buildCD) {
			mBuildCD = buildCD;
		}
		
		private BuildingEventGroup E {
			get {
				return EventHelper.Ins.Get<BuildingEventGroup>();
			}
		}
		
		public override string ToString() {
			return "Building(ID:{0}, Name:{1})".Formatx(ID, Name);
		}
		
		
		//inner
		void InnerBuilding.SetShowInfo(string info) {
			mShowInfo = info;
		}
		
		public string ShowInfo {
			get {
				return mShowInfo;
			}
		}
		
	}
}
