/*
 * Base container MonoBehaviour that records the view occupying it and leaves adding children,
 * appearing and disappearing to subclasses. Dispose clears that view reference before destroying
 * the container's GameObject.
 */
using FF.Worker;
using UnityEngine;
using Assets.Src.Core.Framework;

namespace Assets.Src.SG.System.Visual
{
    /// <summary>
    /// 挂在容器物体上的视图容器，记着当前占用它的视图
    /// <para>容器中的 UIVisualElement 经由它找到视图的 UIEventAgent</para>
    /// </summary>
    public abstract class AbstractVisualContainer : MonoBehaviour, VisualContainer
    {
        /// <summary>
        /// 当前占用容器的视图
        /// </summary>
        public View CurrView { get; set; }

        public abstract void AddChild(GameObject child);

        public abstract Yieldable Appear(AppearType type = AppearType.NONE);

        public abstract Yieldable Disappear();

        public virtual void Dispose()
        {
            CurrView = null;

            // IsNotNull also treats a destroyed Unity object as null, so a second Dispose skips
            // Destroy.
            if (this.IsNotNull() && gameObject.IsNotNull())
            {
                Destroy(gameObject);
            }
        }
    }
}
