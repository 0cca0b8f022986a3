/*
 * Carries a day count and two summary flags, one for the rank reward and one for special packs,
 * under contract id 11160300. It holds only a count and bools, not the reward or pack lists
 * themselves.
 */
using System;
using Assets.Src.SG;

namespace Assets.Src.SG.Server.DTO
{
    [global::System.Serializable]
    ///<summary>
    ///开服天数小红点提醒
    ///</summary>
    [FF.ProtoEx.ProtoExContract(11160300)]
    public class OSDayRemindDTO:Assets.Src.SG.System.DTO
    {
        #region 自动代码
        /// <summary>
        /// dayNum is an int, so it counts whole days only.
        /// </summary>
        [FF.ProtoEx.ProtoExField(1)]
        ///<summary>
        ///开服天数
        ///</summary>
        public int dayNum;
        [FF.ProtoEx.ProtoExField(2)]
        ///<summary>
        ///是否有排行奖励
        ///</summary>
        public bool hasRankAward;
        [FF.ProtoEx.ProtoExField(3)]
        ///<summary>
        ///是否有惊喜礼包
        ///</summary>
        public bool hasSpecials;

        int Assets.Src.SG.System.DTO.DTOID
        {
            get
            {
                return 11160300;
            }
        }

        static public int _DTOID_
        {
            get
            {
                return 11160300;
            }
        }
        #endregion
    }
}
