/*
 * Reports a player's total power as a long, together with a list of FighterPowerDTO entries, under
 * contract id 10010300.
 */
using System;
using System.Collections.Generic;
using Assets.Src.SG;

namespace Assets.Src.SG.Server.DTO
{
    [global::System.Serializable]
    ///<summary>
    ///玩家战力
    ///</summary>
    [FF.ProtoEx.ProtoExContract(10010300)]
    public class PlayerPowerDTO:Assets.Src.SG.System.DTO
    {
        #region 自动代码
        [FF.ProtoEx.ProtoExField(1)]
        ///<summary>
        ///玩家总战力
        ///</summary>
        public long power;
        /// <summary>
        /// fighterPowers is null on a new instance, and this class does not sum it into power.
        /// </summary>
        [FF.ProtoEx.ProtoExField(2)]
        ///<summary>
        ///玩家兵团战力列表
        ///</summary>
        public List<Assets.Src.SG.Server.DTO.FighterPowerDTO> fighterPowers;

        int Assets.Src.SG.System.DTO.DTOID
        {
            get
            {
                return 10010300;
            }
        }

        static public int _DTOID_
        {
            get
            {
                return 10010300;
            }
        }
        #endregion
    }
}
