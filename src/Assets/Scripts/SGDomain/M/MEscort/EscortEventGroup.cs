using Assets.Src.SG.Server.DTO;
using Assets.Src.SG.System;
using Assets.Src.SG.M.MEscort.Domain;
using Assets.Src.Core.Framework;
using FF;
using FF.Event;
using Assets.Src.Core.Common;
using Assets.Src.SG.M.MForm.Domain;

namespace Assets.Src.SG.M.MEscort
{
    /// <summary>
    /// 护送事件组
    /// </summary>
    class EscortEventGroup : EventGroup
    {
        /// <summary>
        /// 护送发生变化事件,护送刷新,掠夺护送车,护送成功触发
        /// </summary>
        public readonly Event<EscortService> OnEscortChanged;
         /// <summary>
        /// 构造函数
        /// </summary>
        public EscortEventGroup()
        {
            // 注册事件
            InitEvent(out OnEscortChanged);
        }
    }
}
