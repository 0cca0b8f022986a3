/*
 * Groups peak ranking data for one rank type under contract id 11070800: a PeakednessTopDataDTO
 * for the leader and a PeakednessOwnDataDTO for the player. PeakednessDataListDTO holds a list of
 * these.
 */
using System;
using Assets.Src.SG;

namespace Assets.Src.SG.Server.DTO
{
    [global::System.Serializable]
    ///<summary>
    ///巅峰排名数据
    ///</summary>
    [FF.ProtoEx.ProtoExContract(11070800)]
    public class PeakednessDataDTO:Assets.Src.SG.System.DTO
    {
        #region 自动代码
        /// <summary>
        /// Each nested object carries its own empty flag, so the leader part and the player's own
        /// part can be marked empty independently.
        /// </summary>
        [FF.ProtoEx.ProtoExField(1)]
        ///<summary>
        ///榜首玩家数据
        ///</summary>
        public Assets.Src.SG.Server.DTO.PeakednessTopDataDTO topData;
        [FF.ProtoEx.ProtoExField(2)]
        ///<summary>
        ///玩家自己排名数据
        ///</summary>
        public Assets.Src.SG.Server.DTO.PeakednessOwnDataDTO ownData;
        [FF.ProtoEx.ProtoExField(3)]
        ///<summary>
        ///排名类型(1.玩家等级,2.总战力,3.布防师战力,4.舞步师战力)
        ///</summary>
        public int rankType;

        int Assets.Src.SG.System.DTO.DTOID
        {
            get
            {
                return 11070800;
            }
        }

        static public int _DTOID_
        {
            get
            {
                return 11070800;
            }
        }
        #endregion
    }
}
