/*
 * Describes a producer under contract id 10020000: id, item id, a TimeTriggerDTO, the current
 * ProduceTaskDTO, a waiting list with its maximum size, type, capacity, supplier ids, general id
 * and intensity. ProducerListDTO collects these, and ProducerAlterDTO carries a subset of the same
 * fields.
 */
using System;
using System.Collections.Generic;
using Assets.Src.SG;

namespace Assets.Src.SG.Server.DTO
{
    [global::System.Serializable]
    ///<summary>
    ///__生产者__
    ///</summary>
    [FF.ProtoEx.ProtoExContract(10020000)]
    public class ProducerDTO:Assets.Src.SG.System.DTO
    {
        #region 自动代码
        [FF.ProtoEx.ProtoExField(1)]
        ///<summary>
        ///唯一ID
        ///</summary>
        public long id;
        [FF.ProtoEx.ProtoExField(2)]
        ///<summary>
        ///ItemID
        ///</summary>
        public int itemID;
        [FF.ProtoEx.ProtoExField(3)]
        ///<summary>
        ///资源容器触发器
        ///</summary>
        public Assets.Src.SG.Server.DTO.TimeTriggerDTO timeTrigger;
        /// <summary>
        /// Tags 4 and 5 are unused, so currentTask takes tag 6.
        /// </summary>
        [FF.ProtoEx.ProtoExField(6)]
        ///<summary>
        ///当前任务
        ///</summary>
        public Assets.Src.SG.Server.DTO.ProduceTaskDTO currentTask;
        [FF.ProtoEx.ProtoExField(7)]
        ///<summary>
        ///等待列表
        ///</summary>
        public List<Assets.Src.SG.Server.DTO.ProduceTaskDTO> waitingTasks;
        [FF.ProtoEx.ProtoExField(8)]
        ///<summary>
        ///类型
        ///</summary>
        public int producerType;
        /// <summary>
        /// maxWaitingSize is a separate int, and this class does not bound the count of
        /// waitingTasks by it.
        /// </summary>
        [FF.ProtoEx.ProtoExField(9)]
        ///<summary>
        ///最大等待量
        ///</summary>
        public int maxWaitingSize;

        [FF.ProtoEx.ProtoExField(10)]
        public Assets.Src.SG.Server.DTO.CapacityItemDTO capacityItem;

        [FF.ProtoEx.ProtoExField(11)]
        public List<long> suppliers;

        [FF.ProtoEx.ProtoExField(12)]
        ///<summary>
        ///将领ID
        ///</summary>
        public int generalID;

        [FF.ProtoEx.ProtoExField(13)]
        ///<summary>
        ///生产强度
        ///</summary>
        public int intensity;

        /// <summary>
        /// Returns the same id as the contract attribute and as _DTOID_.
        /// </summary>
        int Assets.Src.SG.System.DTO.DTOID
        {
            get
            {
                return 10020000;
            }
        }

        static public int _DTOID_
        {
            get
            {
                return 10020000;
            }
        }
        #endregion
    }
}
