/*
 * Carries rename data under contract id 10010700: a new name, gender, head and the rename count.
 */
using System;
using Assets.Src.SG;

namespace Assets.Src.SG.Server.DTO
{
    [global::System.Serializable]
    ///<summary>
    ///改名DTO
    ///</summary>
    [FF.ProtoEx.ProtoExContract(10010700)]
    public class PlayerRenameDTO:Assets.Src.SG.System.DTO
    {
        #region 自动代码
        [FF.ProtoEx.ProtoExField(1)]
        ///<summary>
        ///玩家名
        ///</summary>
        public string playerName;
        [FF.ProtoEx.ProtoExField(2)]
        ///<summary>
        ///性别
        ///</summary>
        public int gender;
        [FF.ProtoEx.ProtoExField(3)]
        ///<summary>
        ///头
        ///</summary>
        public int head;
        /// <summary>
        /// These four fields line up with PlayerDTO's name, gender, head and renameTimes. The name
        /// field is called playerName here rather than name.
        /// </summary>
        [FF.ProtoEx.ProtoExField(4)]
        ///<summary>
        ///改名次数
        ///</summary>
        public int renameTimes;

        int Assets.Src.SG.System.DTO.DTOID
        {
            get
            {
                return 10010700;
            }
        }

        static public int _DTOID_
        {
            get
            {
                return 10010700;
            }
        }
        #endregion
    }
}
