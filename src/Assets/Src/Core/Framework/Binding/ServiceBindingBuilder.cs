using System;

namespace Assets.Src.Core.Framework.Binding
{
    /// <summary>
    /// 公共服务绑定构造器
    /// </summary>
     interface ServiceBindingBuilder
    {

        /// <summary>
        /// 绑定到实现类
        /// </summary>
        void To<T>() where T : class;


        void To(Type serviceType);
    }
}
