/*
 * Wraps a list of MissionPackDTO objects so all of a player's mission packs can be sent as one
 * message, under contract id 10820500.
 */
using System;
using System.Collections.Generic;
using Assets.Src.SG;

namespace Assets.Src.SG.Server.DTO
{
    [global::System.Serializable]
    ///<summary>
    ///主线任务包列表
    ///</summary>
    [FF.ProtoEx.ProtoExContract(10820500)]
    public class MissionPackListDTO:Assets.Src.SG.System.DTO
    {
        #region 自动代码
        /// <summary>
        /// packList is null on a new instance.
        /// </summary>
        [FF.ProtoEx.ProtoExField(1)]
        public List<Assets.Src.SG.Server.DTO.MissionPackDTO> packList;

        int Assets.Src.SG.System.DTO.DTOID
        {
            get
            {
                return 10820500;
            }
        }

        static public int _DTOID_
        {
            get
            {
                return 10820500;
            }
        }
        #endregion
    }
}
