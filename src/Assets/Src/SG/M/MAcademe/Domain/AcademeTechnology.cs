/*
 * Runtime state of one academy technology: its static model plus the level and base cooldown taken
 * from server ScienceDTOs. Update runs both at construction and on later refreshes; it copies
 * those values and passes the DTO's capacity item to CapacityStore. GetCD asks CapacityStore for
 * the player's final science-upgrade time based on BaseCD. The item ID serves as both the ID and
 * the DataSet key.
 */
using System;

using Assets.Src.Core.Framework;
using Assets.Src.Core.Framework.Domain;
using Assets.Src.SG.Server.DTO;
using Assets.Src.Core.Common;

namespace Assets.Src.SG.M.MAcademe.Domain {
    internal class AcademeTechnology : BasicItem<AcademeTechnologyModel>, Keyable<int> {

        public AcademeTechnology(ScienceDTO dto, AcademeTechnologyModel model)
            : base(model) {
                Update(dto);
        }

        public int Level { get; private set; }

        public long BaseCD { get; private set; }

        public override long ID {
            get { return ItemID; }
        }

        public String EffectDesc {
            get { return Model.EffectDesc; }
        }

        public void Update(ScienceDTO dto) {
            Level = dto.level;
            BaseCD = dto.produceTimeCost;
            CapacityStore.Ins.AddOrUpdateSupplier(dto.capacityItem);
        }

        public long GetCD() {
            // BaseCD is narrowed to int before the lookup, so a base cooldown above int.MaxValue
            // would not pass through unchanged.
            return CapacityStore.Ins.GetPlayerFinalCapacity(CapacityType.SCIENCE_UPG_TIME, (int)BaseCD);
        }

        int Keyable<int>.GetKey() {
            return ItemID;
        }


        #region 给服务器当前科技的CD时间

        /// <summary>
        /// Unlike BaseCD, this is assigned from outside and never touched by Update.
        /// </summary>
        public long CD { get; set; }
        
        #endregion

    }
}
