/*
 * Names a mission pack by its item id and mission type, under contract id 10821000.
 */
using System;
using Assets.Src.SG;

namespace Assets.Src.SG.Server.DTO
{
    [global::System.Serializable]
    ///<summary>
    ///主线任务抛弃
    ///</summary>
    [FF.ProtoEx.ProtoExContract(10821000)]
    public class MissionPackAbandonDTO:Assets.Src.SG.System.DTO
    {
        #region 自动代码
        [FF.ProtoEx.ProtoExField(1)]
        ///<summary>
        ///任务ID
        ///</summary>
        public int itemID;
        /// <summary>
        /// missionType has the same name and int type as MissionPackDTO.missionType, so the two
        /// messages use matching fields for the pack.
        /// </summary>
        [FF.ProtoEx.ProtoExField(2)]
        ///<summary>
        ///任务类型
        ///</summary>
        public int missionType;

        int Assets.Src.SG.System.DTO.DTOID
        {
            get
            {
                return 10821000;
            }
        }

        static public int _DTOID_
        {
            get
            {
                return 10821000;
            }
        }
        #endregion
    }
}
