/*
 * Serialized config for a gift bag. It holds the gift type, stored as a string and converted with
 * ToEnum on each read, the VIP level required to buy the bag, and the purchase cost. ItemType
 * reports GIFT_LIST.
 */
using System;
using Assets.Src.Core.Framework.Domain;
using Assets.Src.SG.Server.DTO;
using Assets.Src.SG.Server.Enum;
using SLua;
using UnityEngine;

namespace Assets.Src.SG.M.MActivity.Domain.Gift
{
	[Serializable]
	[CustomLuaClass]
    internal class GiftBagModel:BasicItemModel
	{
		[SerializeField]
		private string type;
		[SerializeField]
		private int buyVIPLimit;
		[SerializeField]
		private int buyCostNum;
		
		public GiftBagModel()
		{

		}

		public GiftType Type
		{
			get
			{
				return type.ToEnum<GiftType>();
			}
		}

		public int BuyVIPLimitLevel
		{
			get
			{
				return buyVIPLimit;
			}
		}

		public int BuyCostNum
		{
			get
			{
				return buyCostNum;
			}
		}
        
		public override SGItemType ItemType
		{
			get
			{
				return SGItemType.GIFT_LIST;
			}
		}
	}
}
