/*
 * Carries a change to a producer under contract id 10020200: its id, a TimeTriggerDTO, the current
 * ProduceTaskDTO, a CapacityItemDTO and supplier ids. These fields are a subset of ProducerDTO,
 * without item id, waiting list, type, general or intensity.
 */
using System;
using System.Collections.Generic;
using Assets.Src.SG;

namespace Assets.Src.SG.Server.DTO
{
    [global::System.Serializable]
    ///<summary>
    ///__生产者任务变化__
    ///</summary>
    [FF.ProtoEx.ProtoExContract(10020200)]
    public class ProducerAlterDTO:Assets.Src.SG.System.DTO
    {
        #region 自动代码
        [FF.ProtoEx.ProtoExField(1)]
        ///<summary>
        ///唯一ID
        ///</summary>
        public long id;
        [FF.ProtoEx.ProtoExField(2)]
        ///<summary>
        ///资源触发器(如剩余量)
        ///</summary>
        public Assets.Src.SG.Server.DTO.TimeTriggerDTO timeTrigger;
        /// <summary>
        /// currentTask is a reference and is null on a new instance.
        /// </summary>
        [FF.ProtoEx.ProtoExField(3)]
        ///<summary>
        ///当前任务(可选)
        ///</summary>
        public Assets.Src.SG.Server.DTO.ProduceTaskDTO currentTask;
        [FF.ProtoEx.ProtoExField(4)]
        public Assets.Src.SG.Server.DTO.CapacityItemDTO capacityItem;
        [FF.ProtoEx.ProtoExField(5)]
        public List<long> suppliers;

        int Assets.Src.SG.System.DTO.DTOID
        {
            get
            {
                return 10020200;
            }
        }

        static public int _DTOID_
        {
            get
            {
                return 10020200;
            }
        }
        #endregion
    }
}
