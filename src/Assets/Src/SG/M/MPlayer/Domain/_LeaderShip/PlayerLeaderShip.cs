/*
 * Holds the player's leadership level, refreshed from a LeaderShipDTO, and compares it with the
 * maximum level set in PlayerLeaderShipModel to decide whether an upgrade is still possible.
 */
using Assets.Src.Core.Framework.Domain;
using Assets.Src.SG.Server.DTO;
using Assets.Src.SG.Server.Enum;
using UnityEngine;

namespace Assets.Src.SG.M.MPlayer.Domain.LeaderShip
{
	public class PlayerLeaderShip : BasicItem<PlayerLeaderShipModel>
	{
		public PlayerLeaderShip(PlayerLeaderShipModel model, LeaderShipDTO dto)
			: base(model)
		{
			this.Update(dto);
		}

		public void Update(LeaderShipDTO dto)
		{
			CapacityStore.Ins.AddOrUpdateSupplier(dto.capacity);
			this.Level = dto.level;
		}

		public int Level
		{
			get;
			private set;
		}

		public bool CanUpgrade
		{
			get
			{
				// Example: Level 4 with MaxLevel 5 gives true, and Level 5 gives false.
				return this.Level < base.Model.MaxLevel;
			}
		}

		public override long ID
		{
			get
			{
				return base.ItemID;
			}
		}
	}
}
