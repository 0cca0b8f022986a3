/*
 * Wraps a list of MissionDTO objects under contract id 10820300. MissionPackDTO embeds one of
 * these as its missionList field.
 */
using System;
using System.Collections.Generic;
using Assets.Src.SG;

namespace Assets.Src.SG.Server.DTO
{
    [global::System.Serializable]
    ///<summary>
    ///任务列表
    ///</summary>
    [FF.ProtoEx.ProtoExContract(10820300)]
    public class MissionListDTO:Assets.Src.SG.System.DTO
    {
        #region 自动代码
        [FF.ProtoEx.ProtoExField(1)]
        ///<summary>
        ///任务列表
        ///</summary>
        public List<Assets.Src.SG.Server.DTO.MissionDTO> missionList;

        int Assets.Src.SG.System.DTO.DTOID
        {
            get
            {
                return 10820300;
            }
        }

        /// <summary>
        /// Because this is static, the id can be read from the type without an instance. It must
        /// stay equal to the contract attribute value.
        /// </summary>
        static public int _DTOID_
        {
            get
            {
                return 10820300;
            }
        }
        #endregion
    }
}
