/*
 * Pairs a long id with a full ProduceTaskDTO, under contract id 10020600.
 */
using System;
using Assets.Src.SG;

namespace Assets.Src.SG.Server.DTO
{
    [global::System.Serializable]
    ///<summary>
    ///生产任务添加
    ///</summary>
    [FF.ProtoEx.ProtoExContract(10020600)]
    public class ProduceTaskAddDTO:Assets.Src.SG.System.DTO
    {
        #region 自动代码
        [FF.ProtoEx.ProtoExField(1)]
        public long id;
        /// <summary>
        /// task is null on a new instance. ProduceTaskRemoveDTO, by contrast, pairs an id with only
        /// a taskID.
        /// </summary>
        [FF.ProtoEx.ProtoExField(2)]
        public Assets.Src.SG.Server.DTO.ProduceTaskDTO task;

        int Assets.Src.SG.System.DTO.DTOID
        {
            get
            {
                return 10020600;
            }
        }

        static public int _DTOID_
        {
            get
            {
                return 10020600;
            }
        }
        #endregion
    }
}
