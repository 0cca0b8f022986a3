/*
 * UI element that carries a name and an untyped data object. On each AccessEvent call it reaches
 * its view's UIEventAgent by searching its parents for an AbstractVisualContainer; no agent is
 * cached.
 */
using System;
using UnityEngine;
using Assets.Src.Core.Framework;

namespace Assets.Src.SG.System.Visual
{
    /// <summary>
    /// 视图中的 UI 元素
    /// <para>有一个元素名(默认是所在物体的名字)，可带一份数据，并能把事件交给所在视图的 UIEventAgent</para>
    /// </summary>
    public class UIVisualElement : MonoBehaviour
    {
        [SerializeField]
        private string elementName;

        private object mData;

        /// <summary>
        /// 元素名，视图据此分辨事件的来源
        /// </summary>
        public string ElementName
        {
            // A blank serialized name, whitespace-only included, falls back to the GameObject's
            // name.
            get { return elementName.IsBlank() ? gameObject.name : elementName; }
            set { elementName = value; }
        }

        /// <summary>
        /// 元素所带的数据
        /// </summary>
        public object Data
        {
            get { return mData; }
            set { mData = value; }
        }

        public T GetData<T>()
        {
            // Direct cast: a null mData with a value type T, or a mismatched type, throws.
            return (T)mData;
        }

        protected virtual void OnEnable()
        {
        }

        /// <summary>
        /// 访问所在视图的 UI 事件(元素不在任何视图容器中时什么也不做)
        /// </summary>
        public void AccessEvent(Action<UIEventAgent> access)
        {
            UIEventAgent agent = FindEventAgent();
            if (agent.IsNotNull())
            {
                access(agent);
            }
        }

        /// <summary>
        /// 沿父节点向上找到视图容器，取其当前视图的 UIEventAgent
        /// </summary>
        protected UIEventAgent FindEventAgent()
        {
            AbstractVisualContainer container = GetComponentInParent<AbstractVisualContainer>();
            // Returns null when no container is found above or the container currently holds no
            // view.
            if (container.IsNull() || container.CurrView.IsNull())
            {
                return null;
            }
            return container.CurrView.UIEventAgent;
        }
    }
}
