/*
 * Represents one soldier type with a server count, a pending local adjustment and a damaged count,
 * along with production and transform times and combat attributes taken from capacities. State
 * changes arrive through the InnerSoldier interface, exposed as Inner. Update replaces state from
 * a server DTO, AlterNumber applies a server delta and uses up matching local adjustments,
 * UpdateLocalAlterNumber adds local changes, and DamageAlterNumber adjusts the damaged units.
 * Changes to the combined Number fire onSoldierChanged with the difference, and each damage change
 * fires onRepairSoldierSucc. Attribute getters read the soldier's own capacities while units are
 * owned and fall back to the shared CapacityStore otherwise.
 */
using Assets.Src.SG.M.MCommon.Produce.Domain;
using Assets.Src.Core.Framework.Domain;
using Assets.Src.SG.Server.Enum;
using Assets.Src.SG.System;
using Assets.Src.SG.Server.DTO;
using SLua;
using Assets.Src.SG.M.MCommon.Base.Domain;
using Assets.Src.SG.M.MFighter.Domain;
using Assets.Src.SG.M.MCommon.Base;
using FF.Event;

namespace Assets.Src.SG.M.MBarracks.Domain
{
	[CustomLuaClass]
    public class Soldier : BasicFighter<SoldierModel>, ProductItem, InnerSoldier
    {
		/// <summary>
		/// 数量
		/// </summary>
		private int mLocalAlterNumber;
		/// <summary>
		/// Server-side count; Number adds mLocalAlterNumber to it.
		/// </summary>
		private long mNumber;
		private long mDamagedNum;
        private long mProduceTimeCost;
        private long mTransTimeCost;

        public Soldier(SoldierModel model, int index, int transformIndex) : base(model)
        {
            this.Index = index;
            this.TransformIndex = transformIndex;
        }

        public InnerSoldier Inner { get { return this; } }

		/// <summary>
		/// 返回累计的损伤兵数量
		/// </summary>
		public long DamagedNum
		{
			get
			{
				return mDamagedNum;
			}
		}

		/// <summary>
		/// 返回本地数量+服务器数量
		/// </summary>
		public override long Number
		{
			get
			{
				// For example, a server count of 10 with a local adjustment of +3 reads 13.
				return mNumber + mLocalAlterNumber;
			}
		}

        public override long ID { get { return Model.ItemID; } }

		public int Index { get; private set; }

		public int TransformIndex { get; private set; }

        public long ProduceTime
        {
            get
            {
                int time = GetFinalCapacity(CapacityType.SOLDIER_PRD_TIME, (int)mProduceTimeCost);
                // Rounds up to a whole multiple of 1000, so 2300 becomes 3000 while 2000 stays
                // 2000.
                time = time % 1000 > 0 ? time + (1000 - time % 1000) : time;
                return time;
            }
        }

        public long BasicProduceTime { get { return mProduceTimeCost; } }

        public long TransTime
        {
            get
            {
                // Uses the same round-up as ProduceTime, so 4001 becomes 5000.
                int time = GetFinalCapacity(CapacityType.SOLDIER_TRANS_TIME, (int)mTransTimeCost);

                time = time % 1000 > 0 ? time + (1000 - time % 1000) : time;
                return time;
            }
        }

        public long BasicTransTime { get { return mTransTimeCost; } }

		public int MaxOutput
		{
			get
			{
				return Model.MaxOutput;
			}
		}

		public int DeadWeight { get { return GetFinalCapacity(CapacityType.DEAD_WEIGHT); } }

		/// <summary>
		/// 如果兵种数量有变化，则触发修改事件
		/// </summary>
		/// <param name="oldNumber">Old number.</param>
		/// <param name="newNumber">New number.</param>
		private void ChangeNumber(long oldNumber, long newNumber)
		{
			// No event fires when the combined count is unchanged; a change from 13 to 10 fires
			// with diff -3.
			if (oldNumber != newNumber)
			{
				long diff = newNumber - oldNumber;
				E.onSoldierChanged.Trigger(this, diff);
			}
		}

		/// <summary>
		/// 获取建造建筑需求值。建造建筑中，兵种是作为资源的一种。
		/// </summary>
		/// <returns>The demand value.</returns>
		/// <param name="demandType">Demand type.</param>
		public override long GetDemandValue(SGDemandType demandType)
		{
			// Only COST_DEMAND_GE reports the combined count, and every other demand type yields
			// 0.
			if (demandType == SGDemandType.COST_DEMAND_GE)
			{
				return this.Number;
			}
			else
			{
				return 0;
			}
		}

		long InnerSoldier.LocalAlterNumber
		{
			// Equals mLocalAlterNumber, reached through Number.
			get { return this.Number - this.mNumber; }
		}

		void InnerSoldier.AlterNumber (long alterNumber)
		{
			// The old total is captured before either field changes, so the event diff covers both
			// the server delta and any local amount used up.
			long oldNumber = this.Number;
			this.mNumber += alterNumber;

			// A positive server delta uses up pending local additions. With local 5 and delta 3,
			// local becomes 2 and the total stays the same, so no event fires. With delta 8, the
			// result -3 resets local to 0 and the total rises by 3. Negative deltas leave the
			// local adjustment untouched.
			if (alterNumber > 0)
			{
				long newLocalNum = mLocalAlterNumber - alterNumber;
                mLocalAlterNumber = 0;
				if (newLocalNum > 0)
				{
                    this.mLocalAlterNumber = (int)newLocalNum;
				}
			}

			ChangeNumber(oldNumber, this.Number);
		}

		void InnerSoldier.UpdateLocalAlterNumber(int num)
		{
			// Adds to the pending local amount, and the event fires with diff num whenever num is
			// nonzero.
			long oldNumber = this.Number;
			mLocalAlterNumber += num;
			ChangeNumber(oldNumber, this.Number);
		}

		void InnerSoldier.Update (SoldierDTO dto)
		{
            long oldNumber = Number;
			// A server snapshot replaces the count and drops all local adjustment, so the event
			// diff is the new server count minus the previous combined count.
			mNumber = dto.number;
			mLocalAlterNumber = 0;
			ChangeNumber(oldNumber, Number);
			
			// Damaged count, suppliers and time costs are replaced without firing any event.
			mDamagedNum = dto.damagedNum;

			SupplierIDs = dto.suppliers;

            mProduceTimeCost = dto.produceTimeCost;
            mTransTimeCost = dto.transTimeCost;
        }

		void InnerSoldier.DamageAlterNumber(long damagedAlterNum)
		{
			mDamagedNum += damagedAlterNum;
			// Fires for every change, whether positive, negative or zero.
			E.onRepairSoldierSucc.Trigger();
		}

		private BarracksEventGroup E
		{
			get
			{
				// Fetched from EventHelper on each access.
				return EventHelper.Ins.Get<BarracksEventGroup>();
			}
		}

        public override int GetBaseAttr(AttrType type)
        {
            CapacityType capacityType = ToSpecificCapacityType(type);
            // With units owned, the soldier's own base capacity is used. With none owned,
            // CapacityStore supplies the value, keyed by the model-specific capacity type when
            // suppliers exist and by the generic type otherwise.
            if (Number > 0)
            {
                return GetBaseCapacity(capacityType);
            }
            else
            {
                if (SupplierIDs.Count > 0)
                {
                    return CapacityStore.Ins.GetSupplierValue(ItemID, capacityType);
                } 
                else
                {
                    return CapacityStore.Ins.GetSupplierValue(ItemID, ToCapacityType(type));
                }
            }
        }

        public override int GetFinalAttr(AttrType type)
        {
            CapacityType capacityType = ToSpecificCapacityType(type);
            // Makes the same choice as GetBaseAttr, but owned soldiers return the final capacity
            // instead of the base one.
            if (Number > 0)
            {
                return GetFinalCapacity(capacityType);
            } 
            else
            {
                if (SupplierIDs.Count > 0)
                {
                    return CapacityStore.Ins.GetSupplierValue(ItemID, capacityType);
                }
                else
                {
                    return CapacityStore.Ins.GetSupplierValue(ItemID, ToCapacityType(type));
                }
            }
        }

        private CapacityType ToSpecificCapacityType(AttrType type)
        {
            // Maps to the model's own capacity types, except DEAD_WEIGHT, which is shared;
            // unlisted types fall back to ATTACK.
            switch (type)
            {
                case AttrType.ATTACK:
                    return Model.AttackCapacityType;
                case AttrType.MAX_HP:
                    return Model.MaxHPCapacityType;
                	// 死亡载重
                case AttrType.DEAD_WEIGHT:
                    return CapacityType.DEAD_WEIGHT;
                    // 命中
                case AttrType.HIT:
                    return Model.HitCapacityType;
                // 闪避
                case AttrType.AVOID:
                    return Model.AvoidCapacityType;
                // 重击
                case AttrType.CRIT:
                    return Model.CritCapacityType;
                // 抗重击
                case AttrType.DECRIT:
                    return Model.DecritCapacityType;
                // 破甲
                case AttrType.STAB:
                    return Model.StabCapacityType;
                // 护甲
                case AttrType.SHIELD:
                    return Model.ShieldCapacityType;
                // 对兵种克制
                case AttrType.CRACK:
                    return Model.CrackCapacityType;
                // 抗某兵种的克制
                case AttrType.TOUGH:
                    return Model.ToughCapacityType;
                default:
                    return CapacityType.ATTACK;
            }
        }

        private CapacityType ToCapacityType(AttrType type)
        {
            // Generic counterpart, used as the CapacityStore key when the soldier has no
            // suppliers; unlisted types fall back to ATTACK.
            switch (type)
            {
                case AttrType.ATTACK:
                    return CapacityType.ATTACK;
                case AttrType.MAX_HP:
                    return CapacityType.MAX_HP;
                // 死亡载重
                case AttrType.DEAD_WEIGHT:
                    return CapacityType.DEAD_WEIGHT;
                // 命中
                case AttrType.HIT:
                    return CapacityType.HIT;
                // 闪避
                case AttrType.AVOID:
                    return CapacityType.AVOID;
                // 重击
                case AttrType.CRIT:
                    return CapacityType.CRIT;
                // 抗重击
                case AttrType.DECRIT:
                    return CapacityType.DECRIT;
                // 破甲
                case AttrType.STAB:
                    return CapacityType.STAB;
                // 护甲
                case AttrType.SHIELD:
                    return CapacityType.SHIELD;
                // 对兵种克制
                case AttrType.CRACK:
                    return CapacityType.CRACK;
                // 抗某兵种的克制
                case AttrType.TOUGH:
                    return CapacityType.TOUGH;
                default:
                    return CapacityType.ATTACK;
            }
        }
	}
}
