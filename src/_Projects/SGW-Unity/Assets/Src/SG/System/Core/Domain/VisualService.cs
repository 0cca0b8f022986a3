/*
 * Creates the GameObject containers that views draw into. Start looks up the scene's layer roots
 * by name, with one per UI ViewType plus a world root. ApplyContainer then builds a full-stretch
 * UI object under the root matching the view's type, adds a CanvasGroup and a UIVisualContainer,
 * and binds the view to it.
 */
using FF.Common;
using FF.IOC.Binding;
using FF.IOC.Injection;
using FF.Worker;
using System.Collections;
using System.Collections.Generic;
using Assets.Src.Core.Framework;
using Assets.Src.SG.System.Visual;
using UnityEngine;

namespace Assets.Src.SG.System
{
    internal class VisualService : Service
    {
        GameObject mWorldRoot;
        GameObject mContentRoot;
        GameObject mContentUpRoot;
        GameObject mPopRoot;
        GameObject mGuideRoot;
        GameObject mInfoRoot;

        public VisualService()
        {
        }

        public VisualContainer ApplyContainer(ViewType viewType, View view)
        {
            AbstractVisualContainer container = null;

            var name = this.CreateContainerName(viewType, view);
            // The default ViewType is rejected with NotSupportedException, and a value missing
            // from the switch gets a null parent.
            if (viewType != default(ViewType))
            {
                GameObject parent = null;
                switch (viewType)
                {
                    case ViewType.UI_CONTENT:
                        parent = this.mContentRoot;
                        break;
                    case ViewType.UI_CONTENT_UP:
                        parent = this.mContentUpRoot;
                        break;
                    case ViewType.UI_POP:
                        parent = this.mPopRoot;
                        break;
                    case ViewType.UI_GUIDE:
                        parent = this.mGuideRoot;
                        break;
                    case ViewType.UI_INFO:
                        parent = this.mInfoRoot;
                        break;
                }

                container = this.CreateUIContainer(parent, view, name);
            }
            else
            {
                throw new global::System.NotSupportedException(string.Empty);
            }

            container.CurrView = view;

            return container;
        }

        private UIVisualContainer CreateUIContainer(GameObject parent, View view, string name)
        {
            var obj = VisualUtils.NewUIObj(name).AddTo(parent).ToTop();

            // Anchors from 0 to 1 with a zero sizeDelta make the rect fill its parent exactly.
            var rectTransform = obj.GetComponent<RectTransform>();
            rectTransform.anchorMax = Vector2.one;
            rectTransform.anchorMin = Vector2.zero;
            rectTransform.sizeDelta = Vector2.zero;

            obj.AddComponent<CanvasGroup>();
            return obj.AddComponent<UIVisualContainer>();
        }

        private string CreateContainerName(ViewType viewType, View view)
        {
            // The trailing ID from a separate counter keeps names unique even when the same view
            // gets another container, for example UI_POP-code-12-3.
            return "{0}-{1}-{2}-{3}".Formatx(viewType.ToString(), view.Code, view.ID, IDs.NewID("VisualService"));
        }

        IEnumerator<Yieldable> Service.Start()
        {
            // GameObject.Find returns null for a missing or inactive object, which would leave
            // that root null.
            this.mWorldRoot = GameObject.Find("WorldRoot");
            this.mContentRoot = GameObject.Find("ContentRoot");
            this.mContentUpRoot = GameObject.Find("ContentUpRoot");
            this.mPopRoot = GameObject.Find("PopRoot");
            this.mGuideRoot = GameObject.Find("GuideRoot");
            this.mInfoRoot = GameObject.Find("InfoRoot");

            yield return null;
        }

        void Service.Stop()
        {
        }
    }
}
