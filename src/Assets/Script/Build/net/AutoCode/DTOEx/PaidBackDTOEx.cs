/*
 * Reports a payment result under contract id 10950400: a float amount and an AwardListDTO of
 * awards.
 */
using System;
using Assets.Src.SG;

namespace Assets.Src.SG.Server.DTO
{
    [global::System.Serializable]
    ///<summary>
    ///PaidBackDTO
    ///</summary>
    [FF.ProtoEx.ProtoExContract(10950400)]
    public class PaidBackDTO:Assets.Src.SG.System.DTO
    {
        #region 自动代码
        /// <summary>
        /// amount is a float, which holds about seven significant digits. A value such as 16777217
        /// cannot be stored exactly and reads back as 16777216.
        /// </summary>
        [FF.ProtoEx.ProtoExField(1)]
        ///<summary>
        ///返回的玩家钻石数
        ///</summary>
        public float amount;
        [FF.ProtoEx.ProtoExField(2)]
        ///<summary>
        ///返回的奖励列表
        ///</summary>
        public Assets.Src.SG.Server.DTO.AwardListDTO awards;

        int Assets.Src.SG.System.DTO.DTOID
        {
            get
            {
                return 10950400;
            }
        }

        static public int _DTOID_
        {
            get
            {
                return 10950400;
            }
        }
        #endregion
    }
}
