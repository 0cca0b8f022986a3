/*
 * Holds the serialized settings of the building queue item, a maximum count and two strings, each
 * exposed read-only, and reports its item type as BUILDING_QUEUE.
 */
using System;
using Assets.Src.Core.Framework.Domain;
using Assets.Src.SG.Server.Enum;
using FF.Common.Stream;
using UnityEngine;

namespace Assets.Src.SG.M.MBuilding.Domain {
	/* friend */
[Serializable]
	internal class BuildQueueModel : BasicItemModel {
//ff @property(get):MaxNum : Int
		[SerializeField]
		private int maxNum;
//ff gen

		public BuildQueueModel() {}

//ff call
		public override SGItemType ItemType {
			get {
				return SGItemType.BUILDING_QUEUE;
			}
		}
//ff gen
		public int MaxNum {
			get {
				return maxNum;
			}
		}
//ff end
		
		
		//system define value
		[SerializeField]
		private string nextOpenPosVipLevelFx;
		[SerializeField]
		private string canOpenPosNumFx;
		
		/// <summary>
		/// Returned exactly as stored; this class never evaluates or parses either string.
		/// </summary>
		public string NextOpenPosVipLevelFx {
			get {
				return nextOpenPosVipLevelFx;
			}
		}
		
		public string CanOpenPosNumFx {
			get {
				return canOpenPosNumFx;
			}
		}
		
	}
}
