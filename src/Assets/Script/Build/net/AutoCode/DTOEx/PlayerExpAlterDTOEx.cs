/*
 * Reports an experience change under contract id 10010500: the new exp and its cap, the current
 * level, the gained amount before reduction and an int action code.
 */
using System;
using Assets.Src.SG;

namespace Assets.Src.SG.Server.DTO
{
    [global::System.Serializable]
    ///<summary>
    ///经验变化DTO
    ///</summary>
    [FF.ProtoEx.ProtoExContract(10010500)]
    public class PlayerExpAlterDTO:Assets.Src.SG.System.DTO
    {
        #region 自动代码
        [FF.ProtoEx.ProtoExField(1)]
        ///<summary>
        ///经验
        ///</summary>
        public long exp;
        [FF.ProtoEx.ProtoExField(2)]
        ///<summary>
        ///最大经验值
        ///</summary>
        public long maxExp;
        [FF.ProtoEx.ProtoExField(3)]
        ///<summary>
        ///当前等级
        ///</summary>
        public int level;
        /// <summary>
        /// recvNum is sent as its own field, separate from exp, and this class does not derive one
        /// from the other.
        /// </summary>
        [FF.ProtoEx.ProtoExField(4)]
        ///<summary>
        ///此次获得经验值未经衰减的量
        ///</summary>
        public long recvNum;
        /// <summary>
        /// PlayerUpgradeDTO also has an int field named action.
        /// </summary>
        [FF.ProtoEx.ProtoExField(5)]
        ///<summary>
        ///经验变化原因
        ///</summary>
        public int action;

        int Assets.Src.SG.System.DTO.DTOID
        {
            get
            {
                return 10010500;
            }
        }

        static public int _DTOID_
        {
            get
            {
                return 10010500;
            }
        }
        #endregion
    }
}
