/*
 * Wraps a list of PeakednessDataDTO objects, each with its own rankType, so several rankings can
 * arrive in one message, under contract id 11070700.
 */
using System;
using System.Collections.Generic;
using Assets.Src.SG;

namespace Assets.Src.SG.Server.DTO
{
    [global::System.Serializable]
    ///<summary>
    ///巅峰排名列表数据
    ///</summary>
    [FF.ProtoEx.ProtoExContract(11070700)]
    public class PeakednessDataListDTO:Assets.Src.SG.System.DTO
    {
        #region 自动代码
        /// <summary>
        /// dataList is null on a new instance.
        /// </summary>
        [FF.ProtoEx.ProtoExField(1)]
        ///<summary>
        ///数据列表
        ///</summary>
        public List<Assets.Src.SG.Server.DTO.PeakednessDataDTO> dataList;

        int Assets.Src.SG.System.DTO.DTOID
        {
            get
            {
                return 11070700;
            }
        }

        static public int _DTOID_
        {
            get
            {
                return 11070700;
            }
        }
        #endregion
    }
}
