/*
 * Wraps a list of MissionAlterDTO objects so several mission changes travel as one message, under
 * contract id 10820700.
 */
using System;
using System.Collections.Generic;
using Assets.Src.SG;

namespace Assets.Src.SG.Server.DTO
{
    [global::System.Serializable]
    ///<summary>
    ///主线任务变化列表
    ///</summary>
    [FF.ProtoEx.ProtoExContract(10820700)]
    public class MissionAlterListDTO:Assets.Src.SG.System.DTO
    {
        #region 自动代码
        /// <summary>
        /// On a new instance, missions is null rather than an empty list.
        /// </summary>
        [FF.ProtoEx.ProtoExField(1)]
        public List<Assets.Src.SG.Server.DTO.MissionAlterDTO> missions;

        int Assets.Src.SG.System.DTO.DTOID
        {
            get
            {
                return 10820700;
            }
        }

        static public int _DTOID_
        {
            get
            {
                return 10820700;
            }
        }
        #endregion
    }
}
