/*
 * Describes one production task under contract id 10020300: a long id, a list of ProductDTO
 * entries and two int counts. ProducerDTO holds a current task and a waiting list of these, and
 * ProduceTaskAddDTO carries one.
 */
using System;
using System.Collections.Generic;
using Assets.Src.SG;

namespace Assets.Src.SG.Server.DTO
{
    [global::System.Serializable]
    ///<summary>
    ///生产任务
    ///</summary>
    [FF.ProtoEx.ProtoExContract(10020300)]
    public class ProduceTaskDTO:Assets.Src.SG.System.DTO
    {
        #region 自动代码
        [FF.ProtoEx.ProtoExField(1)]
        ///<summary>
        ///唯一ID
        ///</summary>
        public long id;
        [FF.ProtoEx.ProtoExField(2)]
        ///<summary>
        ///产品列表
        ///</summary>
        public List<Assets.Src.SG.Server.DTO.ProductDTO> products;
        /// <summary>
        /// number and totalNumber are independent ints, and this class computes neither from the
        /// other.
        /// </summary>
        [FF.ProtoEx.ProtoExField(3)]
        ///<summary>
        ///小任务数量
        ///</summary>
        public int number;
        [FF.ProtoEx.ProtoExField(4)]
        ///<summary>
        ///生产总数量
        ///</summary>
        public int totalNumber;

        int Assets.Src.SG.System.DTO.DTOID
        {
            get
            {
                return 10020300;
            }
        }

        static public int _DTOID_
        {
            get
            {
                return 10020300;
            }
        }
        #endregion
    }
}
