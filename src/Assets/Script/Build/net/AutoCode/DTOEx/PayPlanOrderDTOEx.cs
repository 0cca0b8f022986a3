/*
 * Describes a pay order under contract id 10950300: a long bill id, an int plan id, a float
 * amount, a count and a product id string.
 */
using System;
using Assets.Src.SG;

namespace Assets.Src.SG.Server.DTO
{
    [global::System.Serializable]
    ///<summary>
    ///计费订单
    ///</summary>
    [FF.ProtoEx.ProtoExContract(10950300)]
    public class PayPlanOrderDTO:Assets.Src.SG.System.DTO
    {
        #region 自动代码
        [FF.ProtoEx.ProtoExField(1)]
        ///<summary>
        ///订单ID
        ///</summary>
        public long billID;
        [FF.ProtoEx.ProtoExField(2)]
        ///<summary>
        ///计费方案ID
        ///</summary>
        public int planID;
        /// <summary>
        /// amount is a float, like PaidBackDTO.amount, so fractional values may be rounded. For
        /// instance, 0.1 has no exact float form.
        /// </summary>
        [FF.ProtoEx.ProtoExField(3)]
        ///<summary>
        ///所花钻石量
        ///</summary>
        public float amount;
        [FF.ProtoEx.ProtoExField(4)]
        ///<summary>
        ///购买数量
        ///</summary>
        public int number;

        /// <summary>
        /// productID is a string with no summary of its own, and it is null on a new instance.
        /// </summary>
        [FF.ProtoEx.ProtoExField(5)]
        public string productID;

        int Assets.Src.SG.System.DTO.DTOID
        {
            get
            {
                return 10950300;
            }
        }

        static public int _DTOID_
        {
            get
            {
                return 10950300;
            }
        }
        #endregion
    }
}
