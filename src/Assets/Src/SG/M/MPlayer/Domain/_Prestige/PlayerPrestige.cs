/*
 * Tracks prestige experience, its cap and its level. The initial ExploitDTO and later
 * ExploitAlterDTO updates overwrite all three fields together, and GetDemandValue maps demand
 * types onto those values.
 */
using Assets.Src.Core.Framework.Domain;
using Assets.Src.SG.Server.DTO;
using Assets.Src.SG.Server.Enum;

namespace Assets.Src.SG.M.MPlayer.Domain.Prestige
{
	internal class PlayerPrestige : BasicItem<PlayerPrestigeModel>
	{
		public PlayerPrestige(PlayerPrestigeModel model, ExploitDTO dto) : base(model)
		{
			this.Update(dto);
		}

		public void Update(ExploitDTO dto)
		{
			this.Exp = dto.exp;
			this.MaxExp = dto.maxExp;
			this.Level = dto.level;
		}

		public void Update(ExploitAlterDTO dto)
		{
			this.Exp = dto.exp;
			this.MaxExp = dto.maxExp;
			this.Level = dto.level;
		}

		public long Exp { get; private set; }

		public long MaxExp { get; private set; }

		public int Level { get; private set; }

		public override long ID
		{
			get
			{
				return base.ItemID;
			}
		}

		public override long GetDemandValue(SGDemandType demandType)
		{
			// COST_DEMAND_GE is answered with experience (Exp 1200 returns 1200), EXPLOIT_LEVEL_GE
			// with the level, and every other type with 0.
			if (demandType == SGDemandType.COST_DEMAND_GE)
			{
				return this.Exp;
			}
			if (demandType != SGDemandType.EXPLOIT_LEVEL_GE)
			{
				return 0L;
			}
			return (long)this.Level;
		}
	}
}
