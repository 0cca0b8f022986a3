/*
 * Names a production task by a long taskID together with a long element id, under contract id
 * 10020700.
 */
using System;
using Assets.Src.SG;

namespace Assets.Src.SG.Server.DTO
{
    [global::System.Serializable]
    ///<summary>
    ///生产任务移除
    ///</summary>
    [FF.ProtoEx.ProtoExContract(10020700)]
    public class ProduceTaskRemoveDTO:Assets.Src.SG.System.DTO
    {
        #region 自动代码
        [FF.ProtoEx.ProtoExField(1)]
        ///<summary>
        ///元素ID
        ///</summary>
        public long id;
        /// <summary>
        /// taskID is a long, the same type as ProduceTaskDTO.id.
        /// </summary>
        [FF.ProtoEx.ProtoExField(2)]
        ///<summary>
        ///任务ID
        ///</summary>
        public long taskID;

        int Assets.Src.SG.System.DTO.DTOID
        {
            get
            {
                return 10020700;
            }
        }

        static public int _DTOID_
        {
            get
            {
                return 10020700;
            }
        }
        #endregion
    }
}
