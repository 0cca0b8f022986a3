/*
 * Serialized placement data for one building slot: its producer, whether it can be rebuilt, the
 * building types it allows, its grid position and two display flags. The allowed types arrive as
 * strings and are converted to BuildingType values lazily, on first access. IsResourceBuilding and
 * DefType both read the first allowed type.
 */
using System;
using System.Collections.Generic;
using Assets.Src.Core.Framework.Domain;
using Assets.Src.SG.Server.Enum;
using FF.Common;
using FF.Common.Stream;
using UnityEngine;

namespace Assets.Src.SG.M.MBuilding.Domain {

	[SLua.CustomLuaClass]
	[Serializable]
	public class BuildingModel : BasicItemModel {
//ff @property(get):ProducerID: Int, Rebuildable: Bool
		[SerializeField]
		private int producerID;
		[SerializeField]
		private bool rebuildable;
//ff gen
		
		[SerializeField]
		private string[] allowedBuildingTypes; //ff link:[]BuildingType
		[SerializeField]
		private int positionX;
		[SerializeField]
		private int positionY;
		
		[SerializeField]
		private bool showSubgrade;
		[SerializeField]
		private bool showTranslucence;

		/// <summary>
		/// Not serialized, since it is private without SerializeField; it caches the converted form
		/// of allowedBuildingTypes.
		/// </summary>
		private IList<BuildingType> allowedBuildingTypeList; //ff link:[]BuildingType;

		public BuildingModel() {}

//ff call
		public override SGItemType ItemType {
			get {
				return SGItemType.BUILDING;
			}
		}
//ff gen
		public int ProducerID {
			get {
				return producerID;
			}
		}
		
		public bool Rebuildable {
			get {
				return rebuildable;
			}
		}
//ff end
		
		
		public IList<BuildingType> AllowedBuildingTypes {
			get {
				// Conversion runs only while the cache is null, so later changes to the string
				// array are not picked up.
				if(allowedBuildingTypeList.IsNull()) {
					allowedBuildingTypeList = allowedBuildingTypes.Stream().Map(CommonExtensions.ToEnum<BuildingType>).ToList();
				}
				return allowedBuildingTypeList;
			}
		}

		public bool IsResourceBuilding {
			get {
				// Requires at least one allowed type; an empty array makes this index throw.
				var type = AllowedBuildingTypes[0];
				return type == BuildingType.IRON_MINE || type == BuildingType.FARMLAND || type == BuildingType.LOGGING_CAMP || type == BuildingType.MINT || type == BuildingType.SILVER_MINE;
			}
		}
		
		public int PositionX {
			get {
				return positionX;
			}
		}
		
		public int PositionY {
			get {
				return positionY;
			}
		}
		
		public Pos Pos {
			get {
				return Pos.Create(PositionX, PositionY);
			}
		}
		
		public BuildingType DefType {
			get {
				return AllowedBuildingTypes[0];
			}
		}
		
		public bool ShowSubgradeIfBuildable {
			get {
				return showSubgrade;
			}
		}
		
		public bool TranslucenceIfBuildable {
			get {
				return showTranslucence;
			}
		}

	}
}
