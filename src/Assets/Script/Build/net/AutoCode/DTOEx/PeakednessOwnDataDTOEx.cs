/*
 * Holds the player's own position on a peak ranking under contract id 11070600: rank as an int,
 * the ranked value as a long and an empty flag.
 */
using System;
using Assets.Src.SG;

namespace Assets.Src.SG.Server.DTO
{
    [global::System.Serializable]
    ///<summary>
    ///巅峰玩家排名数据
    ///</summary>
    [FF.ProtoEx.ProtoExContract(11070600)]
    public class PeakednessOwnDataDTO:Assets.Src.SG.System.DTO
    {
        #region 自动代码
        [FF.ProtoEx.ProtoExField(1)]
        ///<summary>
        ///等级
        ///</summary>
        public int rank;
        [FF.ProtoEx.ProtoExField(2)]
        ///<summary>
        ///等级/战力
        ///</summary>
        public long num;
        /// <summary>
        /// When empty is true, rank and num still hold whatever values were set, because nothing
        /// here clears them. Test this flag before reading them.
        /// </summary>
        [FF.ProtoEx.ProtoExField(3)]
        ///<summary>
        ///是否为空
        ///</summary>
        public bool empty;

        int Assets.Src.SG.System.DTO.DTOID
        {
            get
            {
                return 11070600;
            }
        }

        static public int _DTOID_
        {
            get
            {
                return 11070600;
            }
        }
        #endregion
    }
}
