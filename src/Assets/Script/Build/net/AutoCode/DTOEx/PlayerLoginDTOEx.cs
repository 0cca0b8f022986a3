/*
 * Sends only the player's total login day count, as a single int, under contract id 10010800.
 */
using System;
using Assets.Src.SG;

namespace Assets.Src.SG.Server.DTO
{
    [global::System.Serializable]
    ///<summary>
    ///登陆数据
    ///</summary>
    [FF.ProtoEx.ProtoExContract(10010800)]
    public class PlayerLoginDTO:Assets.Src.SG.System.DTO
    {
        #region 自动代码
        /// <summary>
        /// Same name and type as PlayerDTO.loginDayNum.
        /// </summary>
        [FF.ProtoEx.ProtoExField(1)]
        ///<summary>
        ///玩家总登陆
        ///</summary>
        public int loginDayNum;

        int Assets.Src.SG.System.DTO.DTOID
        {
            get
            {
                return 10010800;
            }
        }

        static public int _DTOID_
        {
            get
            {
                return 10010800;
            }
        }
        #endregion
    }
}
