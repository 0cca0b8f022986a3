/*
 * Reports a player's level change under contract id 10010600: player id, level, exp and its cap, a
 * LeaderShipDTO, a CapacityItemDTO, an alterLevel value and an action code. Most of these fields
 * share names and types with PlayerDTO.
 */
using System;
using Assets.Src.SG;

namespace Assets.Src.SG.Server.DTO
{
    [global::System.Serializable]
    ///<summary>
    ///玩家升级时的数据
    ///</summary>
    [FF.ProtoEx.ProtoExContract(10010600)]
    public class PlayerUpgradeDTO:Assets.Src.SG.System.DTO
    {
        #region 自动代码
        [FF.ProtoEx.ProtoExField(1)]
        ///<summary>
        ///玩家ID
        ///</summary>
        public long playerID;
        [FF.ProtoEx.ProtoExField(2)]
        ///<summary>
        ///等级
        ///</summary>
        public int level;
        [FF.ProtoEx.ProtoExField(3)]
        ///<summary>
        ///经验
        ///</summary>
        public long exp;
        [FF.ProtoEx.ProtoExField(4)]
        ///<summary>
        ///总经验
        ///</summary>
        public long maxExp;
        [FF.ProtoEx.ProtoExField(5)]
        ///<summary>
        ///统领
        ///</summary>
        public Assets.Src.SG.Server.DTO.LeaderShipDTO leadership;
        [FF.ProtoEx.ProtoExField(6)]
        ///<summary>
        ///容量
        ///</summary>
        public Assets.Src.SG.Server.DTO.CapacityItemDTO capacityItem;

        /// <summary>
        /// alterLevel is a separate int from level, and this class does not derive either one from
        /// the other.
        /// </summary>
        [FF.ProtoEx.ProtoExField(7)]
        public int alterLevel;

        [FF.ProtoEx.ProtoExField(8)]
        ///<summary>
        ///action
        ///</summary>
        public int action;

        /// <summary>
        /// This explicit DTO member and the static _DTOID_ below both return 10010600, matching the
        /// contract attribute.
        /// </summary>
        int Assets.Src.SG.System.DTO.DTOID
        {
            get
            {
                return 10010600;
            }
        }

        static public int _DTOID_
        {
            get
            {
                return 10010600;
            }
        }
        #endregion
    }
}
