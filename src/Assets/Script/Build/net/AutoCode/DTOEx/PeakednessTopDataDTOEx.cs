/*
 * Holds the leader of a peak ranking under contract id 11070500: the ranked value as a long, a
 * player name and an empty flag.
 */
using System;
using Assets.Src.SG;

namespace Assets.Src.SG.Server.DTO
{
    [global::System.Serializable]
    ///<summary>
    ///巅峰榜首玩家数据
    ///</summary>
    [FF.ProtoEx.ProtoExContract(11070500)]
    public class PeakednessTopDataDTO:Assets.Src.SG.System.DTO
    {
        #region 自动代码
        [FF.ProtoEx.ProtoExField(1)]
        ///<summary>
        ///等级/战力
        ///</summary>
        public long num;
        [FF.ProtoEx.ProtoExField(2)]
        ///<summary>
        ///玩家姓名
        ///</summary>
        public string playerName;
        /// <summary>
        /// Like PeakednessOwnDataDTO, this class uses a bool flag for the empty case. playerName
        /// itself is null on a new instance.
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
                return 11070500;
            }
        }

        static public int _DTOID_
        {
            get
            {
                return 11070500;
            }
        }
        #endregion
    }
}
