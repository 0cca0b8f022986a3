/*
 * Fixed model for the prestige item: ItemID is the numeric value of SGItemType.EXPLOIT, the alias
 * is constant, and the name comes from Local.Ins.
 */
using UnityEngine;
using Assets.Src.Core.Common;
using Assets.Src.Core.Framework.Domain;
using Assets.Src.SG.Server.Enum;

namespace Assets.Src.SG.M.MPlayer.Domain.Prestige
{
	internal class PlayerPrestigeModel : BasicItemModel
	{
		public override string Alias
		{
			get
			{
				return "EXPLOIT$1";
			}
		}

		public override int ItemID
		{
			get
			{
				return (int)this.ItemType;
			}
		}

		public override SGItemType ItemType
		{
			get
			{
				return SGItemType.EXPLOIT;
			}
		}

		public override string Name
		{
			get
			{
				return (string)Local.Ins["PLAYER_PRESTIGE_ITEM_NAME"];
			}
		}

		public string Desc
		{
			get
			{
				// Desc returns the same localized text as Name, and Quality is always WHITE.
				return this.Name;
			}
		}

		public Quality Quality
		{
			get
			{
				return Quality.WHITE;
			}
		}
	}
}
