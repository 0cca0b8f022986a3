/*
 * Serializable leadership configuration: Unity fills the private serialized fields, and read-only
 * properties expose the success-rate text, the maximum level and the cost goods item ID, with
 * ItemType fixed to LEADERSHIP.
 */
using Assets.Src.Core.Framework.Domain;
using Assets.Src.SG.Server.Enum;
using System;
using UnityEngine;

namespace Assets.Src.SG.M.MPlayer.Domain.LeaderShip
{
	[Serializable]
	public class PlayerLeaderShipModel : BasicItemModel
	{
		[SerializeField]
		private string succRate;

		[SerializeField]
		private int costGoodsItemID;

		[SerializeField]
		private int maxLevel;

		public string SuccRate
		{
			get
			{
				return this.succRate;
			}
		}

		public int MaxLevel
		{
			get
			{
				return this.maxLevel;
			}
		}

		public int CostGoodsItemID
		{
			get
			{
				return this.costGoodsItemID;
			}
		}

		public override SGItemType ItemType
		{
			get
			{
				return SGItemType.LEADERSHIP;
			}
		}
	}
}
