/*
 * Describes one pay plan under contract id 10950100: item id, sold count, sale cap, sale start and
 * end times, days in effect and remaining effect time in milliseconds. PayPlanListDTO collects
 * these.
 */
using System;
using Assets.Src.SG;

namespace Assets.Src.SG.Server.DTO
{
    [global::System.Serializable]
    ///<summary>
    ///计费方案
    ///</summary>
    [FF.ProtoEx.ProtoExContract(10950100)]
    public class PayPlanDTO:Assets.Src.SG.System.DTO
    {
        #region 自动代码
        [FF.ProtoEx.ProtoExField(1)]
        ///<summary>
        ///ItemID
        ///</summary>
        public int itemID;
        [FF.ProtoEx.ProtoExField(2)]
        ///<summary>
        ///已卖出次数
        ///</summary>
        public int times;
        [FF.ProtoEx.ProtoExField(3)]
        ///<summary>
        ///有效天数
        ///</summary>
        public int effectDay;
        /// <summary>
        /// saleEndTime is declared before saleStartTime and has the lower tag, 4 against 5.
        /// </summary>
        [FF.ProtoEx.ProtoExField(4)]
        ///<summary>
        ///销售结束时间
        ///</summary>
        public long saleEndTime;
        [FF.ProtoEx.ProtoExField(5)]
        ///<summary>
        ///销售开始时间
        ///</summary>
        public long saleStartTime;
        [FF.ProtoEx.ProtoExField(6)]
        ///<summary>
        ///最大销售次数
        ///</summary>
        public int maxSaleTimes;
        /// <summary>
        /// This field must be a long because int tops out at 2147483647 ms, about 24.8 days. For
        /// example, 30 days is 2592000000 ms.
        /// </summary>
        [FF.ProtoEx.ProtoExField(7)]
        ///<summary>
        ///剩余的有效毫秒数
        ///</summary>
        public long remainEffectTimeMills;

        int Assets.Src.SG.System.DTO.DTOID
        {
            get
            {
                return 10950100;
            }
        }

        static public int _DTOID_
        {
            get
            {
                return 10950100;
            }
        }
        #endregion
    }
}
