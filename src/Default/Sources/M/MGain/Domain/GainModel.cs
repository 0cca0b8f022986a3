/*
 * Serializable item model for a gain. It stores the type, description and shop goods IDs as raw
 * strings and reports its item type as GAIN.
 */
using System;
using Assets.Src.Core.Framework.Domain;
using Assets.Src.SG.Server.Enum;
using UnityEngine;

namespace Assets.Src.SG.M.MGain.Domain {
    [global::System.Serializable]
    class GainModel : BasicItemModel {
        [SerializeField] private String gainType;
        [SerializeField] private String detailDesc;
        [SerializeField] private String shopGoodsItemIDs;

        public override SGItemType ItemType {
            get { return SGItemType.GAIN; }
        }

        public GainType GainType {
            // The stored string is parsed into a GainType enum on every access.
            get { return gainType.ToEnum<GainType>(); }
        }

        public string DetailDesc {
            get { return detailDesc; }
        }

		/// <summary>
		/// Raw comma-separated shop goods item IDs, split later by GainPresenter.BuyGain.
		/// </summary>
		public string ShopGoodsItemIDs{
			get { return shopGoodsItemIDs; }
		}
    }
}
