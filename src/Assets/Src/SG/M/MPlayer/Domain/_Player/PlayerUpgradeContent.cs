/*
 * Serializable description of what one player level unlocks: level, troop count, leadership level,
 * equipment level and optional new-content text. Each number has a plain getter plus localized
 * text properties. Those properties fetch a template by key through GetLan and insert the number
 * with Formatx, and they are recomputed on every read.
 */
using System;
using UnityEngine;

namespace Assets.Src.SG.M.MPlayer.Domain
{
	[Serializable]
	internal class PlayerUpgradeContent
	{
		[SerializeField]
		private int level;

		[SerializeField]
		private int troopsNum;

		[SerializeField]
		private int leaderShipLV;

		[SerializeField]
		private int equipLV;

		[SerializeField]
		private string newContentDesc;

		public int Level
		{
			get
			{
				return this.level;
			}
		}

		public string LevelDesc
		{
			get
			{
				return "PLAYER_UPGRADE_LEVEL_DESC".GetLan().Formatx(this.level);
			}
		}

		public int TroopsNum
		{
			get
			{
				return this.troopsNum;
			}
		}

		public string TroopsNumDesc
		{
			get
			{
				// The Desc and _C properties differ only in their localization key, so with
				// troopsNum 300 both fill a different template with the same 300.
				return "PLAYER_UPGRADE_TROOPS_NUM_DESC".GetLan().Formatx(this.troopsNum);
			}
		}

		public string TroopsNum_C
		{
			get
			{
				return "PLAYER_UPGRADE_TROOPS_NUM_C".GetLan().Formatx(this.troopsNum);
			}
		}

		public int LeaderShipLV
		{
			get
			{
				return this.leaderShipLV;
			}
		}

		public string LeaderShipLVDesc
		{
			get
			{
				return "PLAYER_UPGRADE_LEADERSHIP_LV_DESC".GetLan().Formatx(this.leaderShipLV);
			}
		}

		public string LeaderShipLV_C
		{
			get
			{
				return "PLAYER_UPGRADE_LEADERSHIP_LV_C".GetLan().Formatx(this.leaderShipLV);
			}
		}

		public int EquipLV
		{
			get
			{
				return this.equipLV;
			}
		}

		public string EquipLVDesc
		{
			get
			{
				return "PLAYER_UPGRADE_EQUIP_LV_DESC".GetLan().Formatx(this.equipLV);
			}
		}

		public string EquipLV_C
		{
			get
			{
				return "PLAYER_UPGRADE_EQUIP_LV_C".GetLan().Formatx(this.equipLV);
			}
		}

		public string NewContentDesc
		{
			get
			{
				return this.newContentDesc;
			}
		}

		public bool ShowNewContent
		{
			get
			{
				// The new-content block shows only when IsNotBlank accepts the configured
				// description text.
				return this.NewContentDesc.IsNotBlank();
			}
		}
	}
}
