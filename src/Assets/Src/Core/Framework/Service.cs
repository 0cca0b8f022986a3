using FF.Worker;
using System.Collections.Generic;

namespace Assets.Src.Core.Framework
{
    /// <summary>
    /// 游戏基本服务的抽象
    /// 公共服务实现必须继承该接口并且不实现Load()以及Unload()两个方法
    /// </summary>
    public interface Service
    {

        /// <summary>
        /// 启动服务
        /// 在服务的Worker启动完成后执行
        /// </summary>
        /// <returns></returns>
        IEnumerator<Yieldable> Start();

        /// <summary>
        /// 停止服务
        /// 在服务的Worker结束前执行
        /// </summary>
        void Stop();
    }
}
