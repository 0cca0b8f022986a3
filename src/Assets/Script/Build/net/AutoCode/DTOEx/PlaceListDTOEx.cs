/*
 * Wraps a list of PlaceDTO objects so many grid places can be sent in one message, under contract
 * id 10070100.
 */
using System;
using System.Collections.Generic;
using Assets.Src.SG;

namespace Assets.Src.SG.Server.DTO
{
    [global::System.Serializable]
    ///<summary>
    ///场景地点列表
    ///</summary>
    [FF.ProtoEx.ProtoExContract(10070100)]
    public class PlaceListDTO:Assets.Src.SG.System.DTO
    {
        #region 自动代码
        /// <summary>
        /// places is null on a new instance.
        /// </summary>
        [FF.ProtoEx.ProtoExField(1)]
        ///<summary>
        ///场景地点值对象列表
        ///</summary>
        public List<Assets.Src.SG.Server.DTO.PlaceDTO> places;

        int Assets.Src.SG.System.DTO.DTOID
        {
            get
            {
                return 10070100;
            }
        }

        static public int _DTOID_
        {
            get
            {
                return 10070100;
            }
        }
        #endregion
    }
}
