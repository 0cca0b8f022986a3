/*
 * Serialized definition of a building type: its enum type, upgrade limits, texts and two script
 * strings. Upgrade cooldown and sycee cost are not stored as numbers. They are computed by running
 * those strings through LuaUtils with the given building bound as "building", so the result can
 * depend on that building's current state.
 */
using System;
using System.Collections.Generic;
using Assets.Src.Core.Common;
using Assets.Src.Core.Framework.Domain;
using Assets.Src.SG.Server.Enum;
using UnityEngine;

namespace Assets.Src.SG.M.MBuilding.Domain {

	[SLua.CustomLuaClass]
	[Serializable]
	public class BuildingTypeModel : BasicItemModel {
		
		//处理系统
		[SerializeField]
		private string desc;
		
		//处理系统
		[SerializeField]
		private string buildingType; //ff link[type=BuildingType]
//ff @property(get):Type: BuildingType, CanUpgrade: Bool, MaxLevel: Int, Dismantle: Bool
		[SerializeField]
		private bool upgradable;
		[SerializeField]
		private int maxLevel;
		[SerializeField]
		private bool dismantle;
//ff gen
		
		[SerializeField]
		private string upgradeCDFx;

		[SerializeField]
		private string syceeUpgradeCostFx;
		
		[SerializeField]
		private string detailDesc;
		
		//extend desc,like "CAPACITY_1,CAPACITY_2"
		[SerializeField]
		private string descCapacity;

		[SerializeField]
		private string baseDesc;

		public BuildingTypeModel() {}

//ff call
		public override SGItemType ItemType {
			get {
				return SGItemType.BUILDING_TYPE;
			}
		}
//ff gen
		public BuildingType Type {
			get {
				// Parsed from the stored string on every read rather than cached.
				return buildingType.ToEnum<BuildingType>();
			}
		}
		
		public bool CanUpgrade {
			get {
				return upgradable;
			}
		}
		
		public int MaxLevel {
			get {
				return maxLevel;
			}
		}
		
		public bool Dismantle {
			get {
				return dismantle;
			}
		}
//ff end
		
		public long CountUpgradeCD(Building building) {
			return LuaUtils.RunFxGetLong(upgradeCDFx, new Dictionary<string, object>() { {
					"building", building
				}}, true); 
		}
		
		/// <summary>
		/// Same evaluation path as CountUpgradeCD but read as an int; the presenter shows this
		/// value in the sycee upgrade confirm box.
		/// </summary>
		public int CountSyceeUpgradeCost(Building building) {
			return LuaUtils.RunFxGetInt(syceeUpgradeCostFx, new Dictionary<string, object>() { {
					"building", building
				}}, true);
		}

		public string BaseDesc {
			get {
				return baseDesc;
			}
		}

		public string DetailDesc {
			get {
				return detailDesc;
			}
		}

		/// <summary>
		/// Comma-separated CapacityType names that Building.DetaiDesc uses to fill the detail text.
		/// </summary>
		public string DescCapacity {
			get {
				return descCapacity;
			}
		}
	}
}
