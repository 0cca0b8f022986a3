/*
 * Wraps a pay plan's configured item model together with the player's live purchase state. The
 * constructor sets all six state fields to zero, and they change only through the explicitly
 * implemented InnerPayPlan.UpdatePayPlan, which the Inner property exposes by returning the object
 * itself. Read-only properties and helpers then derive purchase and remaining-time answers from
 * those fields.
 */
using Assets.Src.Core.Framework.Domain;
using Assets.Src.SG.Server.DTO;
using FF.IOC.Injection;
using System;
using UnityEngine;

namespace Assets.Src.SG.M.MPayPlan.Domain
{
    internal class PayPlan : BasicItem<PayPlanModel>, InnerPayPlan
    {
        private int mTimes;

        private int mEffectDay;

        private long mSaleEndTime;

        private long mSaleStartTime;

        private int mMaxSaleTimes;

        private long mRemainEffectTimeMills;

        public PayPlan(PayPlanModel model) : base(model)
        {
            mTimes = 0;
            mEffectDay = 0;
            mSaleEndTime = 0L;
            mSaleStartTime = 0L;
            mMaxSaleTimes = 0;
            mRemainEffectTimeMills = 0L;
        }

        public override long ID
        {
            get
            {
                return ItemID;
            }
        }

        public InnerPayPlan Inner
        {
            get
            {
                return this;
            }
        }

        /// <summary>
        /// Overwrites all six fields from the DTO at once, so every push replaces the whole
        /// purchase state.
        /// </summary>
        void InnerPayPlan.UpdatePayPlan(PayPlanDTO dto)
        {
            mTimes = dto.times;
            mEffectDay = dto.effectDay;
            mSaleEndTime = dto.saleEndTime;
            mSaleStartTime = dto.saleStartTime;
            mMaxSaleTimes = dto.maxSaleTimes;
            mRemainEffectTimeMills = dto.remainEffectTimeMills;
        }

        public int Times { get { return mTimes; } }

        public bool HasBuy()
        {
            return Times > 0;
        }

        public int EffectDay { get { return mEffectDay; } }

        public long SaleEndTime { get { return mSaleEndTime; } }

        public long SaleStartTime { get { return mSaleStartTime; } }

        public int MaxSaleTimes { get { return mMaxSaleTimes; } }

        public int RemainEffectDay
        {
            get
            {
                // Adds the remaining milliseconds to game time, converts both values to dates, and
                // takes their difference. Rounding up means 36 hours left (129,600,000 ms) gives
                // 1.5 days and so 2, while 0 ms gives 0.
                TimeSpan rd = CommonExtensions.GetDateTime(mRemainEffectTimeMills + GameClock.GameTime).Subtract(CommonExtensions.GetDateTime(GameClock.GameTime));
                return Mathf.CeilToInt((float)rd.TotalDays);
            }
        }

        public bool HasEffectTime()
        {
            return RemainEffectDay > 0;
        }
    }
}
