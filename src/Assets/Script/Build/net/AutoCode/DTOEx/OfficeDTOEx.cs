/*
 * Describes an office with a type id, an item id and a CapacityItemDTO, under contract id
 * 11040100.
 */
using System;
using Assets.Src.SG;

namespace Assets.Src.SG.Server.DTO
{
    [global::System.Serializable]
    ///<summary>
    ///官衔信息
    ///</summary>
    [FF.ProtoEx.ProtoExContract(11040100)]
    public class OfficeDTO:Assets.Src.SG.System.DTO
    {
        #region 自动代码
        [FF.ProtoEx.ProtoExField(1)]
        ///<summary>
        ///类型
        ///</summary>
        public int typeID;
        [FF.ProtoEx.ProtoExField(2)]
        ///<summary>
        ///官衔ID
        ///</summary>
        public int itemID;

        /// <summary>
        /// Tags 3 to 5 are skipped, so capacityItem takes tag 6. It is null on a new instance.
        /// </summary>
        [FF.ProtoEx.ProtoExField(6)]
        ///<summary>
        ///容量信息
        ///</summary>
        public Assets.Src.SG.Server.DTO.CapacityItemDTO capacityItem;

        /// <summary>
        /// Returns the same number as the contract attribute and as _DTOID_.
        /// </summary>
        int Assets.Src.SG.System.DTO.DTOID
        {
            get
            {
                return 11040100;
            }
        }

        static public int _DTOID_
        {
            get
            {
                return 11040100;
            }
        }
        #endregion
    }
}
