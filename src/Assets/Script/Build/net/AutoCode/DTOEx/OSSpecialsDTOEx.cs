/*
 * Describes one special pack entry by item id, with a bought count and a cap, under contract id
 * 11160200. OSActivityDayDTO holds a list of these.
 */
using System;
using Assets.Src.SG;

namespace Assets.Src.SG.Server.DTO
{
    [global::System.Serializable]
    ///<summary>
    ///惊喜包
    ///</summary>
    [FF.ProtoEx.ProtoExContract(11160200)]
    public class OSSpecialsDTO:Assets.Src.SG.System.DTO
    {
        #region 自动代码
        [FF.ProtoEx.ProtoExField(1)]
        ///<summary>
        ///物品ID
        ///</summary>
        public int itemID;
        /// <summary>
        /// Remaining purchases would be maxTimes minus buyTimes, for example 3 - 1 = 2. This class
        /// neither computes nor clamps that value.
        /// </summary>
        [FF.ProtoEx.ProtoExField(2)]
        ///<summary>
        ///已经购买次数
        ///</summary>
        public int buyTimes;
        [FF.ProtoEx.ProtoExField(3)]
        ///<summary>
        ///最大购买次数
        ///</summary>
        public int maxTimes;

        int Assets.Src.SG.System.DTO.DTOID
        {
            get
            {
                return 11160200;
            }
        }

        static public int _DTOID_
        {
            get
            {
                return 11160200;
            }
        }
        #endregion
    }
}
