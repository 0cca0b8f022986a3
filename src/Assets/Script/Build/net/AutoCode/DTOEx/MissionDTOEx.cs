/*
 * Represents one main-line mission under contract id 10820200: its id and state, a list of
 * MissionConditionDTO entries, an AwardListDTO and two long time values. MissionListDTO and
 * MissionAlterDTO both hold instances of it.
 */
using System;
using System.Collections.Generic;
using Assets.Src.SG;

namespace Assets.Src.SG.Server.DTO
{
    [global::System.Serializable]
    ///<summary>
    ///主线任务
    ///</summary>
    [FF.ProtoEx.ProtoExContract(10820200)]
    public class MissionDTO:Assets.Src.SG.System.DTO
    {
        #region 自动代码
        [FF.ProtoEx.ProtoExField(1)]
        ///<summary>
        ///任务ID
        ///</summary>
        public int itemID;
        [FF.ProtoEx.ProtoExField(2)]
        ///<summary>
        ///任务状态
        ///</summary>
        public int missionState;
        [FF.ProtoEx.ProtoExField(3)]
        ///<summary>
        ///任务条件
        ///</summary>
        public List<Assets.Src.SG.Server.DTO.MissionConditionDTO> conditions;
        [FF.ProtoEx.ProtoExField(4)]
        ///<summary>
        ///任务奖励
        ///</summary>
        public Assets.Src.SG.Server.DTO.AwardListDTO awardList;
        /// <summary>
        /// effectTime and overdueTime are plain long values. This class sets no order between them
        /// and does no expiry check.
        /// </summary>
        [FF.ProtoEx.ProtoExField(5)]
        ///<summary>
        ///生效时间
        ///</summary>
        public long effectTime;
        [FF.ProtoEx.ProtoExField(6)]
        ///<summary>
        ///过期时间
        ///</summary>
        public long overdueTime;

        /// <summary>
        /// This is an explicit interface member, reachable only through a DTO-typed reference. It
        /// returns the same number as the contract attribute and as _DTOID_.
        /// </summary>
        int Assets.Src.SG.System.DTO.DTOID
        {
            get
            {
                return 10820200;
            }
        }

        static public int _DTOID_
        {
            get
            {
                return 10820200;
            }
        }
        #endregion
    }
}
