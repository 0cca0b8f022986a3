/*
 * Holds the player's VIP state on the client and fills it from server DTOs. A full VipDTO update
 * registers the DTO's capacity item with CapacityStore, then replaces player, level, experience
 * and experience cap. A VipExpAlterDTO update changes only experience and its cap.
 */
using Assets.Src.Core.Framework.Domain;
using Assets.Src.SG.Server.DTO;
using Assets.Src.SG.Server.Enum;

namespace Assets.Src.SG.M.MVip.Domain
{
    /// <summary>
    /// vip实体
    /// </summary>
    class Vip : BasicItem<VipModel>
    {
        public Vip(VipModel model) : base(model) { }

        public override long ID
        {
            get { return Model.ItemID; }
        }

        public void Update(VipDTO dto)
        {
            CapacityStore.Ins.AddOrUpdateSupplier(dto.capacityItem);
            PlayerID = dto.playerID;
            VipLevel = dto.level;
            Exp = dto.exp;
            MaxExp = dto.maxExp;
        }

        public void Update(VipExpAlterDTO dto)
        {
            Exp = dto.exp;
            MaxExp = dto.maxExp;
        }

        public long PlayerID { get; private set; }

        public int VipLevel { get; private set; }

        public long Exp { get; private set; }

        public long MaxExp { get; private set; }

        /// <summary>
        /// Only the VIP_LEVEL_GE demand is answered from this entity, with the current VIP level.
        /// Every other demand type returns 0.
        /// </summary>
        public override long GetDemandValue(SGDemandType demandType)
        {
            if (demandType == SGDemandType.VIP_LEVEL_GE)
            {
                return VipLevel;
            }
            return 0;
        }
    }
}
