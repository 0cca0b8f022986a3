/*
 * Wraps a list of PositionDTO objects so many positions travel as one message, under contract id
 * 10070900.
 */
using System;
using System.Collections.Generic;
using Assets.Src.SG;

namespace Assets.Src.SG.Server.DTO
{
    [global::System.Serializable]
    ///<summary>
    ///世界位置列表
    ///</summary>
    [FF.ProtoEx.ProtoExContract(10070900)]
    public class PositionListDTO:Assets.Src.SG.System.DTO
    {
        #region 自动代码
        /// <summary>
        /// values is null on a new instance.
        /// </summary>
        [FF.ProtoEx.ProtoExField(1)]
        public List<Assets.Src.SG.Server.DTO.PositionDTO> values;

        int Assets.Src.SG.System.DTO.DTOID
        {
            get
            {
                return 10070900;
            }
        }

        static public int _DTOID_
        {
            get
            {
                return 10070900;
            }
        }
        #endregion
    }
}
