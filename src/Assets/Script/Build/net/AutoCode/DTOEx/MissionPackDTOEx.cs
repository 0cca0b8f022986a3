/*
 * Holds one mission pack on the player under contract id 10820400: item id, mission type, star,
 * refresh count, login count and a nested MissionListDTO. MissionPackListDTO collects these, and
 * MissionPackAlterDTO and MissionPackAbandonDTO refer to a pack by itemID.
 */
using System;
using Assets.Src.SG;

namespace Assets.Src.SG.Server.DTO
{
    [global::System.Serializable]
    ///<summary>
    ///玩家身上的主线任务包
    ///</summary>
    [FF.ProtoEx.ProtoExContract(10820400)]
    public class MissionPackDTO:Assets.Src.SG.System.DTO
    {
        #region 自动代码
        [FF.ProtoEx.ProtoExField(1)]
        ///<summary>
        ///该任务对应的成就/奖励ID等
        ///</summary>
        public int itemID;
        [FF.ProtoEx.ProtoExField(2)]
        ///<summary>
        ///任务类型
        ///</summary>
        public int missionType;
        [FF.ProtoEx.ProtoExField(3)]
        ///<summary>
        ///当前星级
        ///</summary>
        public int star;
        /// <summary>
        /// Tag 4 is unused, so refreshNum takes tag 5.
        /// </summary>
        [FF.ProtoEx.ProtoExField(5)]
        ///<summary>
        ///刷新次数
        ///</summary>
        public int refreshNum;
        /// <summary>
        /// missionList is a wrapper object rather than a bare list, so the missions are reached as
        /// missionList.missionList. On a new instance, either level may be null.
        /// </summary>
        [FF.ProtoEx.ProtoExField(6)]
        public Assets.Src.SG.Server.DTO.MissionListDTO missionList;

        [FF.ProtoEx.ProtoExField(7)]
        ///<summary>
        ///登陆次数
        ///</summary>
        public int loginTimes;

        int Assets.Src.SG.System.DTO.DTOID
        {
            get
            {
                return 10820400;
            }
        }

        static public int _DTOID_
        {
            get
            {
                return 10820400;
            }
        }
        #endregion
    }
}
