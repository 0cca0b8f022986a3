/*
 * Holds a world position as an int column and row, under contract id 10070300. PositionListDTO
 * collects these.
 */
using System;
using Assets.Src.SG;

namespace Assets.Src.SG.Server.DTO
{
    [global::System.Serializable]
    ///<summary>
    ///世界位置
    ///</summary>
    [FF.ProtoEx.ProtoExContract(10070300)]
    public class PositionDTO:Assets.Src.SG.System.DTO
    {
        #region 自动代码
        /// <summary>
        /// The same col and row names appear in PlaceDTO, where they take tags 3 and 4 instead of 1
        /// and 2.
        /// </summary>
        [FF.ProtoEx.ProtoExField(1)]
        ///<summary>
        ///列
        ///</summary>
        public int col;
        [FF.ProtoEx.ProtoExField(2)]
        ///<summary>
        ///行
        ///</summary>
        public int row;

        int Assets.Src.SG.System.DTO.DTOID
        {
            get
            {
                return 10070300;
            }
        }

        static public int _DTOID_
        {
            get
            {
                return 10070300;
            }
        }
        #endregion
    }
}
