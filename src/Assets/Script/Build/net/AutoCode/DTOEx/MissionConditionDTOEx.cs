/*
 * Holds one condition of a main-line mission, under contract id 10820100: an id, current and
 * expected values as long, a satisfy flag, a list of LegionInfoDTO entries and a time value.
 * MissionDTO keeps a list of these.
 */
using System;
using System.Collections.Generic;
using Assets.Src.SG;

namespace Assets.Src.SG.Server.DTO
{
    [global::System.Serializable]
    ///<summary>
    ///主线任务条件
    ///</summary>
    [FF.ProtoEx.ProtoExContract(10820100)]
    public class MissionConditionDTO:Assets.Src.SG.System.DTO
    {
        #region 自动代码
        [FF.ProtoEx.ProtoExField(1)]
        ///<summary>
        ///条件ID
        ///</summary>
        public int id;
        [FF.ProtoEx.ProtoExField(2)]
        ///<summary>
        ///当前值
        ///</summary>
        public long current;
        [FF.ProtoEx.ProtoExField(3)]
        ///<summary>
        ///期望值
        ///</summary>
        public long expect;
        /// <summary>
        /// satisfy is sent as its own field, and nothing in this class computes it from current and
        /// expect.
        /// </summary>
        [FF.ProtoEx.ProtoExField(4)]
        ///<summary>
        ///条件是否满足
        ///</summary>
        public bool satisfy;

        /// <summary>
        /// capOccupylegions is null on a new instance. capOccupyTime below is a long, like the time
        /// fields in MissionDTO.
        /// </summary>
        [FF.ProtoEx.ProtoExField(5)]
        public List<Assets.Src.SG.Server.DTO.LegionInfoDTO> capOccupylegions;

        [FF.ProtoEx.ProtoExField(6)]
        public long capOccupyTime;

        int Assets.Src.SG.System.DTO.DTOID
        {
            get
            {
                return 10820100;
            }
        }

        static public int _DTOID_
        {
            get
            {
                return 10820100;
            }
        }
        #endregion
    }
}
