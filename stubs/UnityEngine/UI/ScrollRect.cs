// Stand-in for Unity's UnityEngine.UI.ScrollRect: called members only. It keeps its content, viewport and normalized
// positions (moving the content within the viewport) and raises onValueChanged; drags only reach its handlers.
// On a placeholder prefab its vertical scrollbar, looked up, is a blank "Scrollbar Vertical" child (as Unity's Scroll View).
using System;
using UnityEngine.EventSystems;
using UnityEngine.Events;

namespace UnityEngine.UI
{
    public class ScrollRect : UIBehaviour, IInitializePotentialDragHandler, IBeginDragHandler, IDragHandler, IEndDragHandler, IScrollHandler
    {
        public enum MovementType
        {
            Unrestricted = 0,
            Elastic = 1,
            Clamped = 2
        }

        public enum ScrollbarVisibility
        {
            Permanent = 0,
            AutoHide = 1,
            AutoHideAndExpandViewport = 2
        }

        [Serializable]
        public class ScrollRectEvent : UnityEvent<Vector2>
        {
        }

        [SerializeField]
        private RectTransform m_Content;
        [SerializeField]
        private RectTransform m_Viewport;
        [SerializeField]
        private bool m_Horizontal = true;
        [SerializeField]
        private bool m_Vertical = true;
        [SerializeField]
        private MovementType m_MovementType = MovementType.Elastic;
        [SerializeField]
        private float m_Elasticity = 0.1f;
        [SerializeField]
        private bool m_Inertia = true;
        [SerializeField]
        private float m_DecelerationRate = 0.135f;
        [SerializeField]
        private float m_ScrollSensitivity = 1f;
        [SerializeField]
        private Scrollbar m_HorizontalScrollbar;
        [SerializeField]
        private Scrollbar m_VerticalScrollbar;
        [SerializeField]
        private ScrollRectEvent m_OnValueChanged = new ScrollRectEvent();

        private Vector2 mVelocity;
        private bool mDragging;

        public RectTransform content { get { return m_Content; } set { m_Content = value; } }
        public RectTransform viewport { get { return m_Viewport; } set { m_Viewport = value; } }
        public bool horizontal { get { return m_Horizontal; } set { m_Horizontal = value; } }
        public bool vertical { get { return m_Vertical; } set { m_Vertical = value; } }
        public MovementType movementType { get { return m_MovementType; } set { m_MovementType = value; } }
        public float elasticity { get { return m_Elasticity; } set { m_Elasticity = value; } }
        public bool inertia { get { return m_Inertia; } set { m_Inertia = value; } }
        public float decelerationRate { get { return m_DecelerationRate; } set { m_DecelerationRate = value; } }
        public float scrollSensitivity { get { return m_ScrollSensitivity; } set { m_ScrollSensitivity = value; } }
        public Scrollbar horizontalScrollbar { get { return m_HorizontalScrollbar; } set { m_HorizontalScrollbar = value; } }
        public Scrollbar verticalScrollbar
        {
            get
            {
                if (m_VerticalScrollbar == null && gameObject.mPlaceholder)
                {
                    m_VerticalScrollbar = transform.Find("Scrollbar Vertical").GetComponent<Scrollbar>();
                }
                return m_VerticalScrollbar;
            }
            set { m_VerticalScrollbar = value; }
        }
        public ScrollbarVisibility horizontalScrollbarVisibility { get; set; }
        public ScrollbarVisibility verticalScrollbarVisibility { get; set; }
        public float horizontalScrollbarSpacing { get; set; }
        public float verticalScrollbarSpacing { get; set; }
        public ScrollRectEvent onValueChanged { get { return m_OnValueChanged; } set { m_OnValueChanged = value; } }
        public Vector2 velocity { get { return mVelocity; } set { mVelocity = value; } }

        protected RectTransform viewRect
        {
            get { return m_Viewport != null ? m_Viewport : (RectTransform)transform; }
        }

        // How far the content can move past the viewport on each axis.
        private Vector2 Slack
        {
            get
            {
                if (m_Content == null)
                {
                    return Vector2.zero;
                }
                return m_Content.rect.size - viewRect.rect.size;
            }
        }

        public Vector2 normalizedPosition
        {
            get { return new Vector2(horizontalNormalizedPosition, verticalNormalizedPosition); }
            set
            {
                SetNormalizedPosition(value.x, 0);
                SetNormalizedPosition(value.y, 1);
            }
        }

        public float horizontalNormalizedPosition
        {
            get { return GetNormalized(0); }
            set { SetNormalizedPosition(value, 0); }
        }

        public float verticalNormalizedPosition
        {
            get { return GetNormalized(1); }
            set { SetNormalizedPosition(value, 1); }
        }

        // Left/bottom edge is 0, right/top edge is 1: the content moves opposite to the position.
        private float GetNormalized(int axis)
        {
            float slack = Slack[axis];
            if (m_Content == null || slack <= 0f)
            {
                return 0f;
            }
            float offset = m_Content.anchoredPosition[axis];
            return axis == 0 ? Mathf.Clamp01(-offset / slack) : Mathf.Clamp01(1f - offset / slack);
        }

        protected virtual void SetNormalizedPosition(float value, int axis)
        {
            if (m_Content == null)
            {
                return;
            }
            float slack = Math.Max(0f, Slack[axis]);
            Vector2 pos = m_Content.anchoredPosition;
            float target = axis == 0 ? -value * slack : (1f - value) * slack;
            if (Math.Abs(pos[axis] - target) > 0.01f)
            {
                pos[axis] = target;
                m_Content.anchoredPosition = pos;
                mVelocity[axis] = 0f;
                m_OnValueChanged.Invoke(normalizedPosition);
            }
        }

        /// <summary>
        /// onValueChanged is raised here at once, while Unity raises it from LateUpdate once the
        /// position has changed.
        /// </summary>
        protected virtual void SetContentAnchoredPosition(Vector2 position)
        {
            if (m_Content == null)
            {
                return;
            }
            if (!m_Horizontal)
            {
                position.x = m_Content.anchoredPosition.x;
            }
            if (!m_Vertical)
            {
                position.y = m_Content.anchoredPosition.y;
            }
            if (position != m_Content.anchoredPosition)
            {
                m_Content.anchoredPosition = position;
                m_OnValueChanged.Invoke(normalizedPosition);
            }
        }

        public virtual void StopMovement()
        {
            mVelocity = Vector2.zero;
        }

        public virtual void Rebuild(CanvasUpdate executing)
        {
        }

        public virtual void LayoutComplete()
        {
        }

        public virtual void GraphicUpdateComplete()
        {
        }

        public override bool IsActive()
        {
            return base.IsActive() && m_Content != null;
        }

        /// <summary>
        /// Empty here; Unity applies inertia, elastic return, clamping and scrollbar updates in
        /// this step, so velocity never moves the content.
        /// </summary>
        protected virtual void LateUpdate()
        {
        }

        public virtual void OnInitializePotentialDrag(PointerEventData eventData)
        {
            mVelocity = Vector2.zero;
        }

        /// <summary>
        /// Unity starts a drag only for the left button on an active rect; this stub accepts any
        /// button and state.
        /// </summary>
        public virtual void OnBeginDrag(PointerEventData eventData)
        {
            mDragging = true;
        }

        /// <summary>
        /// The pointer delta is added as it stands, with no elastic pull or clamping at the
        /// content's edges as in Unity.
        /// </summary>
        public virtual void OnDrag(PointerEventData eventData)
        {
            if (mDragging && m_Content != null)
            {
                SetContentAnchoredPosition(m_Content.anchoredPosition + eventData.delta);
            }
        }

        public virtual void OnEndDrag(PointerEventData eventData)
        {
            mDragging = false;
        }

        /// <summary>
        /// Unity flips the vertical delta and honours Clamped movement; this stub adds scrollDelta
        /// times the sensitivity unchanged.
        /// </summary>
        public virtual void OnScroll(PointerEventData data)
        {
            if (m_Content != null)
            {
                SetContentAnchoredPosition(m_Content.anchoredPosition + data.scrollDelta * m_ScrollSensitivity);
            }
        }
    }
}
