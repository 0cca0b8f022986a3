/*
 * Wraps a list of ProducerDTO objects so all producers travel in one message, under contract id
 * 10020400.
 */
using System;
using System.Collections.Generic;
using Assets.Src.SG;

namespace Assets.Src.SG.Server.DTO
{
    [global::System.Serializable]
    ///<summary>
    ///生产队列
    ///</summary>
    [FF.ProtoEx.ProtoExContract(10020400)]
    public class ProducerListDTO:Assets.Src.SG.System.DTO
    {
        #region 自动代码
        /// <summary>
        /// producerList is null on a new instance.
        /// </summary>
        [FF.ProtoEx.ProtoExField(1)]
        public List<Assets.Src.SG.Server.DTO.ProducerDTO> producerList;

        int Assets.Src.SG.System.DTO.DTOID
        {
            get
            {
                return 10020400;
            }
        }

        static public int _DTOID_
        {
            get
            {
                return 10020400;
            }
        }
        #endregion
    }
}
