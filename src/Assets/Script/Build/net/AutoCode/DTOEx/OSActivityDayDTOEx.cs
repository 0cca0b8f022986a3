/*
 * Holds the content of one activity day under contract id 11160100: a RankListDTO of rank rewards,
 * a list of OSSpecialsDTO entries and two flags about the rank reward.
 */
using System;
using System.Collections.Generic;
using Assets.Src.SG;

namespace Assets.Src.SG.Server.DTO
{
    [global::System.Serializable]
    ///<summary>
    ///开服活动内容
    ///</summary>
    [FF.ProtoEx.ProtoExContract(11160100)]
    public class OSActivityDayDTO:Assets.Src.SG.System.DTO
    {
        #region 自动代码
        [FF.ProtoEx.ProtoExField(1)]
        ///<summary>
        ///排名奖励列表
        ///</summary>
        public Assets.Src.SG.Server.DTO.RankListDTO rankList;
        [FF.ProtoEx.ProtoExField(2)]
        ///<summary>
        ///惊喜列表
        ///</summary>
        public List<Assets.Src.SG.Server.DTO.OSSpecialsDTO> specialsList;
        /// <summary>
        /// canGainRankAward and gainedRankAward are separate bools, so any of the four combinations
        /// can arrive. This class does not tie one flag to the other.
        /// </summary>
        [FF.ProtoEx.ProtoExField(3)]
        ///<summary>
        ///可否领取排行奖励
        ///</summary>
        public bool canGainRankAward;
        [FF.ProtoEx.ProtoExField(4)]
        ///<summary>
        ///是否已领取排行奖励
        ///</summary>
        public bool gainedRankAward;

        int Assets.Src.SG.System.DTO.DTOID
        {
            get
            {
                return 11160100;
            }
        }

        static public int _DTOID_
        {
            get
            {
                return 11160100;
            }
        }
        #endregion
    }
}
