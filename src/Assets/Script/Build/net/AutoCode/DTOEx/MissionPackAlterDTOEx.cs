/*
 * Carries an updated star value for one mission pack identified by itemID, under contract id
 * 10821100.
 */
using System;
using Assets.Src.SG;

namespace Assets.Src.SG.Server.DTO
{
    [global::System.Serializable]
    ///<summary>
    ///主线任务更新
    ///</summary>
    [FF.ProtoEx.ProtoExContract(10821100)]
    public class MissionPackAlterDTO:Assets.Src.SG.System.DTO
    {
        #region 自动代码
        [FF.ProtoEx.ProtoExField(1)]
        ///<summary>
        ///任务ID
        ///</summary>
        public int itemID;
        /// <summary>
        /// star matches MissionPackDTO.star in name and type. This message sends only the id and
        /// that single value, not the whole pack.
        /// </summary>
        [FF.ProtoEx.ProtoExField(2)]
        ///<summary>
        ///星级
        ///</summary>
        public int star;

        int Assets.Src.SG.System.DTO.DTOID
        {
            get
            {
                return 10821100;
            }
        }

        static public int _DTOID_
        {
            get
            {
                return 10821100;
            }
        }
        #endregion
    }
}
