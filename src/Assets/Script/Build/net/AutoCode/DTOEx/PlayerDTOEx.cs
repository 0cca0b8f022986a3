/*
 * Describes a player under contract id 10010000: id, name, level, head and pendant, gender, exp
 * and its cap, a LeaderShipDTO, a CapacityItemDTO, supplier ids, office id, rename count, creation
 * time and login day count. PlayerExpAlterDTO, PlayerUpgradeDTO, PlayerRenameDTO and
 * PlayerLoginDTO carry subsets of these field names.
 */
using System;
using System.Collections.Generic;
using Assets.Src.SG;

namespace Assets.Src.SG.Server.DTO
{
    [global::System.Serializable]
    ///<summary>
    ///玩家
    ///</summary>
    [FF.ProtoEx.ProtoExContract(10010000)]
    public class PlayerDTO:Assets.Src.SG.System.DTO
    {
        #region 自动代码
        [FF.ProtoEx.ProtoExField(1)]
        ///<summary>
        ///唯一ID
        ///</summary>
        public long playerID;
        [FF.ProtoEx.ProtoExField(2)]
        ///<summary>
        ///玩家名
        ///</summary>
        public string name;
        [FF.ProtoEx.ProtoExField(3)]
        ///<summary>
        ///等级
        ///</summary>
        public int level;
        /// <summary>
        /// Tags 4 and 5 are unused, so head takes tag 6.
        /// </summary>
        [FF.ProtoEx.ProtoExField(6)]
        ///<summary>
        ///头id
        ///</summary>
        public int head;

        /// <summary>
        /// headPendant is declared before gender but has tag 8 against gender's 7, so declaration
        /// order and tag order differ here.
        /// </summary>
        [FF.ProtoEx.ProtoExField(8)]
        public int headPendant;
        [FF.ProtoEx.ProtoExField(7)]
        ///<summary>
        ///性别
        ///</summary>
        public int gender;
        [FF.ProtoEx.ProtoExField(9)]
        ///<summary>
        ///经验
        ///</summary>
        public long exp;
        [FF.ProtoEx.ProtoExField(10)]
        ///<summary>
        ///总经验
        ///</summary>
        public long maxExp;
        [FF.ProtoEx.ProtoExField(11)]
        ///<summary>
        ///统领
        ///</summary>
        public Assets.Src.SG.Server.DTO.LeaderShipDTO leadership;
        [FF.ProtoEx.ProtoExField(12)]
        ///<summary>
        ///容量
        ///</summary>
        public Assets.Src.SG.Server.DTO.CapacityItemDTO capacityItem;
        /// <summary>
        /// suppliers holds long ids and is null on a new instance. ProducerDTO and ProducerAlterDTO
        /// have a field with the same name and type.
        /// </summary>
        [FF.ProtoEx.ProtoExField(13)]
        ///<summary>
        ///纳贡者唯一ID
        ///</summary>
        public List<long> suppliers;
        [FF.ProtoEx.ProtoExField(14)]
        ///<summary>
        ///官衔ID
        ///</summary>
        public int office;
        [FF.ProtoEx.ProtoExField(15)]
        ///<summary>
        ///当前改名次数
        ///</summary>
        public int renameTimes;
        [FF.ProtoEx.ProtoExField(16)]
        ///<summary>
        ///创建时间
        ///</summary>
        public long createAt;

        /// <summary>
        /// loginDayNum has the same name and type as the single field of PlayerLoginDTO.
        /// </summary>
        [FF.ProtoEx.ProtoExField(17)]
        public int loginDayNum;

        int Assets.Src.SG.System.DTO.DTOID
        {
            get
            {
                return 10010000;
            }
        }

        static public int _DTOID_
        {
            get
            {
                return 10010000;
            }
        }
        #endregion
    }
}
