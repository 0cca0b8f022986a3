using FF.Worker;
using UnityEngine;

namespace Assets.Src.SG.System.Visual
{
    /// <summary>
    /// 视图容器: 视图的所有显示对象都放在其中，由它负责出现与消失
    /// </summary>
    public interface VisualContainer
    {
        /// <summary>
        /// 把显示对象放进容器
        /// </summary>
        void AddChild(GameObject child);

        /// <summary>
        /// 显示容器，完成后结束
        /// </summary>
        Yieldable Appear(AppearType type = AppearType.NONE);

        /// <summary>
        /// 隐藏容器，完成后结束
        /// </summary>
        Yieldable Disappear();

        /// <summary>
        /// 销毁容器及其中的显示对象
        /// </summary>
        void Dispose();
    }
}
