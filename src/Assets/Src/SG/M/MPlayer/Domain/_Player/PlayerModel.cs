/*
 * Fixed model for the player item: ItemID is the numeric value of SGItemType.PLAYER, the alias is
 * a constant, and the display name is looked up in Local.Ins under PLAYER_PLAYER_NAME on each
 * read.
 */
using UnityEngine;
using Assets.Src.Core.Common;
using Assets.Src.Core.Framework.Domain;
using Assets.Src.SG.Server.Enum;

namespace Assets.Src.SG.M.MPlayer.Domain
{
	public class PlayerModel : BasicItemModel
	{
		public override int ItemID
		{
			get
			{
				return (int)this.ItemType;
			}
		}

		public override string Alias
		{
			get
			{
				return "PLA$player";
			}
		}

		public override SGItemType ItemType
		{
			get
			{
				return SGItemType.PLAYER;
			}
		}

		public override string Name
		{
			get
			{
				return (string)Local.Ins["PLAYER_PLAYER_NAME"];
			}
		}
	}
}
