/*
 * Serializable static definition of a resource kind. Type, quality, gain type and buy-cost type
 * are stored as strings and converted with ToEnum on every read. The buy fields feed the purchase
 * flow in ResourcesService.
 */
using Assets.Src.Core.Framework.Domain;
using Assets.Src.SG.Server.Enum;
using System.Collections.Generic;
using UnityEngine;

namespace Assets.Src.SG.M.MResources.Domain {
	[global::System.Serializable]
	internal class ResourcesModel : BasicItemModel {

		public ResourcesType Type {
			get { return resourcesType.ToEnum<ResourcesType>(); }
		}

		public override SGItemType ItemType {
			get { return SGItemType.RESOURCES; }
		}

		public GainType GainType {
			get { return gainType.ToEnum<GainType>(); }
		}

		public Quality Quality {
			get { return this.quality.ToEnum<Quality>(); }
		}

		public string Desc {
			get { return this.desc; }
		}

		[SerializeField]
		private string desc;

		[SerializeField]
		private string resourcesType;

		[SerializeField]
		private string quality;
		[SerializeField]
		private string gainType;

		public int ProducerID {
			get { return producerID; }
		}

		[SerializeField]
		private int producerID;

		public List<string> BuyUseShopGoods {
			get { return buyUseShopGoods; }
		}

		/// <summary>
		/// The getter hands out this list itself, so a caller that modifies it changes the model.
		/// </summary>
		[SerializeField]
		private List<string> buyUseShopGoods;

		public ResourcesType BuyCostResType {
			get { return buyCostResType.ToEnum<ResourcesType>(); }
		}

		[SerializeField]
		private string buyCostResType;

		public string BuyCostNumFx {
			get { return buyCostNumFx; }
		}

		/// <summary>
		/// ResourcesService passes this to RunFxGetInt, together with the resource's current
		/// buyTimes, to get the cost of a single purchase.
		/// </summary>
		[SerializeField]
        private string buyCostNumFx;
        
		public int BuyNum {
			get { return buyNum; }
		}

		[SerializeField]
		private int buyNum;

    }
}
