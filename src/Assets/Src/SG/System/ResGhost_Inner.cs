/*
 * Callbacks a resource loader uses to deliver one object, a typed list, or a failure.
 */
using System.Collections.Generic;

namespace Assets.Src.SG.System
{
    /// <summary>
    /// ResGhost 的内部接口: 资源加载方用它交付结果
    /// </summary>
    interface ResGhost_Inner
    {
        void Succeed(UnityEngine.Object obj);

        void Succeed<T>(IList<T> objList);

        void Fail();
    }
}
