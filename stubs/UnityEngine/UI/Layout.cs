// Stand-in for Unity's UI layout (LayoutGroup and its kinds, LayoutElement, ContentSizeFitter,
// LayoutRebuilder, LayoutUtility, ILayoutElement) and RectOffset: called members only. They keep their settings;
// no layout pass runs, since nothing is drawn.
using System;
using System.Collections.Generic;
using UnityEngine.EventSystems;

namespace UnityEngine
{
    [Serializable]
    public class RectOffset
    {
        public int left;
        public int right;
        public int top;
        public int bottom;

        public RectOffset()
        {
        }

        public RectOffset(int left, int right, int top, int bottom)
        {
            this.left = left;
            this.right = right;
            this.top = top;
            this.bottom = bottom;
        }

        public int horizontal { get { return left + right; } }
        public int vertical { get { return top + bottom; } }
    }
}

namespace UnityEngine.UI
{
    public interface ILayoutElement
    {
        void CalculateLayoutInputHorizontal();
        void CalculateLayoutInputVertical();
        float minWidth { get; }
        float preferredWidth { get; }
        float flexibleWidth { get; }
        float minHeight { get; }
        float preferredHeight { get; }
        float flexibleHeight { get; }
        int layoutPriority { get; }
    }

    public interface ILayoutController
    {
        void SetLayoutHorizontal();
        void SetLayoutVertical();
    }

    public interface ILayoutGroup : ILayoutController
    {
    }

    public interface ILayoutSelfController : ILayoutController
    {
    }

    public interface ILayoutIgnorer
    {
        bool ignoreLayout { get; }
    }

    public abstract class LayoutGroup : UIBehaviour, ILayoutElement, ILayoutGroup
    {
        [SerializeField]
        protected RectOffset m_Padding = new RectOffset();
        [SerializeField]
        protected TextAnchor m_ChildAlignment = TextAnchor.UpperLeft;

        public RectOffset padding { get { return m_Padding; } set { m_Padding = value; } }
        public TextAnchor childAlignment { get { return m_ChildAlignment; } set { m_ChildAlignment = value; } }

        protected RectTransform rectTransform
        {
            get { return (RectTransform)transform; }
        }

        /// <summary>
        /// Unity also leaves out children whose ILayoutIgnorer reports ignoreLayout; this stub
        /// keeps every active child.
        /// </summary>
        protected List<RectTransform> rectChildren
        {
            get
            {
                List<RectTransform> list = new List<RectTransform>();
                for (int i = 0; i < transform.childCount; i++)
                {
                    Transform c = transform.GetChild(i);
                    if (c.gameObject.activeInHierarchy)
                    {
                        list.Add((RectTransform)c);
                    }
                }
                return list;
            }
        }

        public virtual void CalculateLayoutInputHorizontal() { }
        public abstract void CalculateLayoutInputVertical();
        public abstract void SetLayoutHorizontal();
        public abstract void SetLayoutVertical();
        /// <summary>
        /// These give only the padding, where Unity returns totals computed from the children in
        /// the layout input pass.
        /// </summary>
        public virtual float minWidth { get { return m_Padding.horizontal; } }
        public virtual float preferredWidth { get { return m_Padding.horizontal; } }
        public virtual float flexibleWidth { get { return -1f; } }
        public virtual float minHeight { get { return m_Padding.vertical; } }
        public virtual float preferredHeight { get { return m_Padding.vertical; } }
        public virtual float flexibleHeight { get { return -1f; } }
        public virtual int layoutPriority { get { return 0; } }

        protected void SetDirty()
        {
        }
    }

    public abstract class HorizontalOrVerticalLayoutGroup : LayoutGroup
    {
        [SerializeField]
        protected float m_Spacing;
        [SerializeField]
        protected bool m_ChildForceExpandWidth = true;
        [SerializeField]
        protected bool m_ChildForceExpandHeight = true;
        [SerializeField]
        protected bool m_ChildControlWidth = true;
        [SerializeField]
        protected bool m_ChildControlHeight = true;

        public float spacing { get { return m_Spacing; } set { m_Spacing = value; } }
        public bool childForceExpandWidth { get { return m_ChildForceExpandWidth; } set { m_ChildForceExpandWidth = value; } }
        public bool childForceExpandHeight { get { return m_ChildForceExpandHeight; } set { m_ChildForceExpandHeight = value; } }
        public bool childControlWidth { get { return m_ChildControlWidth; } set { m_ChildControlWidth = value; } }
        public bool childControlHeight { get { return m_ChildControlHeight; } set { m_ChildControlHeight = value; } }

        // The preferred size along the group's axis: the children's preferred sizes plus spacing and padding.
        protected float PreferredAlong(int axis)
        {
            float total = axis == 0 ? m_Padding.horizontal : m_Padding.vertical;
            List<RectTransform> children = rectChildren;
            for (int i = 0; i < children.Count; i++)
            {
                total += axis == 0 ? LayoutUtility.GetPreferredWidth(children[i]) : LayoutUtility.GetPreferredHeight(children[i]);
                if (i > 0)
                {
                    total += m_Spacing;
                }
            }
            return total;
        }
    }

    public class HorizontalLayoutGroup : HorizontalOrVerticalLayoutGroup
    {
        public override void CalculateLayoutInputVertical() { }
        public override void SetLayoutHorizontal() { }
        public override void SetLayoutVertical() { }
        /// <summary>
        /// Height is left at padding alone, unlike Unity, which takes the largest child on the
        /// cross axis.
        /// </summary>
        public override float preferredWidth { get { return PreferredAlong(0); } }
    }

    public class VerticalLayoutGroup : HorizontalOrVerticalLayoutGroup
    {
        public override void CalculateLayoutInputVertical() { }
        public override void SetLayoutHorizontal() { }
        public override void SetLayoutVertical() { }
        /// <summary>
        /// Width is left at padding alone, unlike Unity, which takes the largest child on the cross
        /// axis.
        /// </summary>
        public override float preferredHeight { get { return PreferredAlong(1); } }
    }

    /// <summary>
    /// Its sizes are the padding alone, unlike Unity, which derives them from cellSize, spacing,
    /// the constraint and the child count.
    /// </summary>
    public class GridLayoutGroup : LayoutGroup
    {
        public enum Corner
        {
            UpperLeft = 0,
            UpperRight = 1,
            LowerLeft = 2,
            LowerRight = 3
        }

        public enum Axis
        {
            Horizontal = 0,
            Vertical = 1
        }

        public enum Constraint
        {
            Flexible = 0,
            FixedColumnCount = 1,
            FixedRowCount = 2
        }

        [SerializeField]
        protected Corner m_StartCorner = Corner.UpperLeft;
        [SerializeField]
        protected Axis m_StartAxis = Axis.Horizontal;
        [SerializeField]
        protected Vector2 m_CellSize = new Vector2(100f, 100f);
        [SerializeField]
        protected Vector2 m_Spacing = Vector2.zero;
        [SerializeField]
        protected Constraint m_Constraint = Constraint.Flexible;
        [SerializeField]
        protected int m_ConstraintCount = 2;

        public Corner startCorner { get { return m_StartCorner; } set { m_StartCorner = value; } }
        public Axis startAxis { get { return m_StartAxis; } set { m_StartAxis = value; } }
        public Vector2 cellSize { get { return m_CellSize; } set { m_CellSize = value; } }
        public Vector2 spacing { get { return m_Spacing; } set { m_Spacing = value; } }
        public Constraint constraint { get { return m_Constraint; } set { m_Constraint = value; } }
        public int constraintCount { get { return m_ConstraintCount; } set { m_ConstraintCount = Math.Max(1, value); } }

        public override void CalculateLayoutInputVertical() { }
        public override void SetLayoutHorizontal() { }
        public override void SetLayoutVertical() { }
    }

    public class LayoutElement : UIBehaviour, ILayoutElement, ILayoutIgnorer
    {
        [SerializeField]
        private bool m_IgnoreLayout;
        [SerializeField]
        private float m_MinWidth = -1f;
        [SerializeField]
        private float m_MinHeight = -1f;
        [SerializeField]
        private float m_PreferredWidth = -1f;
        [SerializeField]
        private float m_PreferredHeight = -1f;
        [SerializeField]
        private float m_FlexibleWidth = -1f;
        [SerializeField]
        private float m_FlexibleHeight = -1f;
        [SerializeField]
        private int m_LayoutPriority = 1;

        public virtual bool ignoreLayout { get { return m_IgnoreLayout; } set { m_IgnoreLayout = value; } }
        public virtual float minWidth { get { return m_MinWidth; } set { m_MinWidth = value; } }
        public virtual float minHeight { get { return m_MinHeight; } set { m_MinHeight = value; } }
        public virtual float preferredWidth { get { return m_PreferredWidth; } set { m_PreferredWidth = value; } }
        public virtual float preferredHeight { get { return m_PreferredHeight; } set { m_PreferredHeight = value; } }
        public virtual float flexibleWidth { get { return m_FlexibleWidth; } set { m_FlexibleWidth = value; } }
        public virtual float flexibleHeight { get { return m_FlexibleHeight; } set { m_FlexibleHeight = value; } }
        public virtual int layoutPriority { get { return m_LayoutPriority; } set { m_LayoutPriority = value; } }

        public virtual void CalculateLayoutInputHorizontal() { }
        public virtual void CalculateLayoutInputVertical() { }
    }

    public class ContentSizeFitter : UIBehaviour, ILayoutSelfController
    {
        public enum FitMode
        {
            Unconstrained = 0,
            MinSize = 1,
            PreferredSize = 2
        }

        [SerializeField]
        protected FitMode m_HorizontalFit = FitMode.Unconstrained;
        [SerializeField]
        protected FitMode m_VerticalFit = FitMode.Unconstrained;

        public FitMode horizontalFit { get { return m_HorizontalFit; } set { m_HorizontalFit = value; } }
        public FitMode verticalFit { get { return m_VerticalFit; } set { m_VerticalFit = value; } }

        /// <summary>
        /// Unity resizes the RectTransform to the fit mode's size here; these do nothing, so the
        /// rect keeps whatever size it was given.
        /// </summary>
        public virtual void SetLayoutHorizontal() { }
        public virtual void SetLayoutVertical() { }
    }

    public class LayoutRebuilder
    {
        public static void ForceRebuildLayoutImmediate(RectTransform layoutRoot)
        {
        }

        public static void MarkLayoutForRebuild(RectTransform rect)
        {
        }
    }

    public static class LayoutUtility
    {
        private static float Get(RectTransform rect, Func<ILayoutElement, float> property, float defaultValue)
        {
            if (rect == null)
            {
                return 0f;
            }
            float result = defaultValue;
            int priority = int.MinValue;
            foreach (ILayoutElement e in rect.GetComponents<ILayoutElement>())
            {
                Behaviour b = e as Behaviour;
                if (b != null && !b.isActiveAndEnabled)
                {
                    continue;
                }
                float v = property(e);
                if (v < 0f)
                {
                    continue;
                }
                if (e.layoutPriority > priority)
                {
                    priority = e.layoutPriority;
                    result = v;
                }
                else if (e.layoutPriority == priority && v > result)
                {
                    result = v;
                }
            }
            return result;
        }

        public static float GetMinWidth(RectTransform rect) { return Get(rect, e => e.minWidth, 0f); }
        public static float GetMinHeight(RectTransform rect) { return Get(rect, e => e.minHeight, 0f); }
        public static float GetPreferredWidth(RectTransform rect) { return Math.Max(GetMinWidth(rect), Get(rect, e => e.preferredWidth, 0f)); }
        public static float GetPreferredHeight(RectTransform rect) { return Math.Max(GetMinHeight(rect), Get(rect, e => e.preferredHeight, 0f)); }
        public static float GetFlexibleWidth(RectTransform rect) { return Get(rect, e => e.flexibleWidth, 0f); }
        public static float GetFlexibleHeight(RectTransform rect) { return Get(rect, e => e.flexibleHeight, 0f); }

        public static float GetPreferredSize(RectTransform rect, int axis)
        {
            return axis == 0 ? GetPreferredWidth(rect) : GetPreferredHeight(rect);
        }
    }
}
