/*
 * Describes one change to a main-line mission, under contract id 10820600: a state, an id, the
 * full MissionDTO and an abandon flag. MissionAlterListDTO collects these.
 */
using System;
using Assets.Src.SG;

namespace Assets.Src.SG.Server.DTO
{
    [global::System.Serializable]
    ///<summary>
    ///主线任务变化
    ///</summary>
    [FF.ProtoEx.ProtoExContract(10820600)]
    public class MissionAlterDTO:Assets.Src.SG.System.DTO
    {
        #region 自动代码
        [FF.ProtoEx.ProtoExField(1)]
        ///<summary>
        ///任务状态
        ///</summary>
        public int missionState;
        [FF.ProtoEx.ProtoExField(2)]
        ///<summary>
        ///任务ID
        ///</summary>
        public int itemID;
        [FF.ProtoEx.ProtoExField(3)]
        ///<summary>
        ///任务
        ///</summary>
        public Assets.Src.SG.Server.DTO.MissionDTO mission;

        /// <summary>
        /// Tag 4 is skipped, so abandon takes tag 5. On a new instance abandon is false, the
        /// default for bool.
        /// </summary>
        [FF.ProtoEx.ProtoExField(5)]
        public bool abandon;

        int Assets.Src.SG.System.DTO.DTOID
        {
            get
            {
                return 10820600;
            }
        }

        static public int _DTOID_
        {
            get
            {
                return 10820600;
            }
        }
        #endregion
    }
}
