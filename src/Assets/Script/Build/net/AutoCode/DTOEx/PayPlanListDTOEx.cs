/*
 * Wraps a list of PayPlanDTO objects so the plans are sent in one message, under contract id
 * 10950200.
 */
using System;
using System.Collections.Generic;
using Assets.Src.SG;

namespace Assets.Src.SG.Server.DTO
{
    [global::System.Serializable]
    ///<summary>
    ///计费方案
    ///</summary>
    [FF.ProtoEx.ProtoExContract(10950200)]
    public class PayPlanListDTO:Assets.Src.SG.System.DTO
    {
        #region 自动代码
        /// <summary>
        /// payPlanList is null on a new instance.
        /// </summary>
        [FF.ProtoEx.ProtoExField(1)]
        ///<summary>
        ///计费方案列表
        ///</summary>
        public List<Assets.Src.SG.Server.DTO.PayPlanDTO> payPlanList;

        int Assets.Src.SG.System.DTO.DTOID
        {
            get
            {
                return 10950200;
            }
        }

        static public int _DTOID_
        {
            get
            {
                return 10950200;
            }
        }
        #endregion
    }
}
