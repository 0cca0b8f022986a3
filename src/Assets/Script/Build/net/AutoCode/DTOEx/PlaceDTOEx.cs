/*
 * Describes one place on the scene grid under contract id 10070000: unique id, item id, column and
 * row, name, owning player id, boom values, a second player id, level, type, total output, a
 * protection flag and a RoleDTO. PlaceListDTO collects these.
 */
using System;
using Assets.Src.SG;

namespace Assets.Src.SG.Server.DTO
{
    [global::System.Serializable]
    ///<summary>
    ///场景地点
    ///</summary>
    [FF.ProtoEx.ProtoExContract(10070000)]
    public class PlaceDTO:Assets.Src.SG.System.DTO
    {
        #region 自动代码
        [FF.ProtoEx.ProtoExField(1)]
        ///<summary>
        ///唯一ID
        ///</summary>
        public long id;
        [FF.ProtoEx.ProtoExField(2)]
        ///<summary>
        ///物品ID
        ///</summary>
        public int itemID;
        [FF.ProtoEx.ProtoExField(3)]
        ///<summary>
        ///列
        ///</summary>
        public int col;
        [FF.ProtoEx.ProtoExField(4)]
        ///<summary>
        ///行
        ///</summary>
        public int row;
        /// <summary>
        /// Tag 5 is unused, so name takes tag 6.
        /// </summary>
        [FF.ProtoEx.ProtoExField(6)]
        ///<summary>
        ///建筑名称
        ///</summary>
        public string name;
        [FF.ProtoEx.ProtoExField(7)]
        ///<summary>
        ///父级玩家ID
        ///</summary>
        public long playerID;

        /// <summary>
        /// cityBoom and cityMaxBoom are both long, and this class sets no range between them.
        /// </summary>
        [FF.ProtoEx.ProtoExField(8)]
        public long cityBoom;

        [FF.ProtoEx.ProtoExField(9)]
        public long cityMaxBoom;

        /// <summary>
        /// minePlayerID is a long player id kept as a separate field from playerID.
        /// </summary>
        [FF.ProtoEx.ProtoExField(10)]
        public long minePlayerID;

        [FF.ProtoEx.ProtoExField(11)]
        public int level;

        [FF.ProtoEx.ProtoExField(12)]
        public int placeType;

        [FF.ProtoEx.ProtoExField(13)]
        public long totalOutput;

        [FF.ProtoEx.ProtoExField(14)]
        ///<summary>
        ///占领保护是否激活（0或者1）
        ///</summary>
        public bool cityProtected;

        /// <summary>
        /// cityDestroyer is a full RoleDTO object and is null on a new instance.
        /// </summary>
        [FF.ProtoEx.ProtoExField(15)]
        ///<summary>
        ///击杀人
        ///</summary>
        public Assets.Src.SG.Server.DTO.RoleDTO cityDestroyer;

        int Assets.Src.SG.System.DTO.DTOID
        {
            get
            {
                return 10070000;
            }
        }

        static public int _DTOID_
        {
            get
            {
                return 10070000;
            }
        }
        #endregion
    }
}
