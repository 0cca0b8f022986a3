// Stand-in for Unity's UI controls (Selectable, Button, Toggle, ToggleGroup, Slider, Scrollbar) and their
// ColorBlock/SpriteState/Navigation: called members only. Each keeps its state and raises its events; a click (the
// Player's command) reaches them through the IPointer*Handler interfaces.
using System;
using System.Collections.Generic;
using UnityEngine.EventSystems;
using UnityEngine.Events;

namespace UnityEngine.UI
{
    [Serializable]
    public struct ColorBlock
    {
        public Color normalColor;
        public Color highlightedColor;
        public Color pressedColor;
        public Color disabledColor;
        public float colorMultiplier;
        public float fadeDuration;

        public static ColorBlock defaultColorBlock
        {
            get
            {
                ColorBlock c = new ColorBlock();
                c.normalColor = Color.white;
                c.highlightedColor = new Color(0.96f, 0.96f, 0.96f, 1f);
                c.pressedColor = new Color(0.78f, 0.78f, 0.78f, 1f);
                c.disabledColor = new Color(0.78f, 0.78f, 0.78f, 0.5f);
                c.colorMultiplier = 1f;
                c.fadeDuration = 0.1f;
                return c;
            }
        }
    }

    [Serializable]
    public struct SpriteState
    {
        public Sprite highlightedSprite { get; set; }
        public Sprite pressedSprite { get; set; }
        public Sprite disabledSprite { get; set; }
    }

    [Serializable]
    public struct Navigation
    {
        public enum Mode
        {
            None = 0,
            Horizontal = 1,
            Vertical = 2,
            Automatic = 3,
            Explicit = 4
        }

        public Mode mode { get; set; }
        public Selectable selectOnUp { get; set; }
        public Selectable selectOnDown { get; set; }
        public Selectable selectOnLeft { get; set; }
        public Selectable selectOnRight { get; set; }

        public static Navigation defaultNavigation
        {
            get
            {
                Navigation n = new Navigation();
                n.mode = Mode.Automatic;
                return n;
            }
        }
    }

    public class Selectable : UIBehaviour, IPointerDownHandler, IPointerUpHandler, IPointerEnterHandler, IPointerExitHandler, ISelectHandler, IDeselectHandler
    {
        public enum Transition
        {
            None = 0,
            ColorTint = 1,
            SpriteSwap = 2,
            Animation = 3
        }

        protected enum SelectionState
        {
            Normal = 0,
            Highlighted = 1,
            Pressed = 2,
            Disabled = 3
        }

        private static readonly List<Selectable> sAll = new List<Selectable>();

        [SerializeField]
        private bool m_Interactable = true;
        [SerializeField]
        private Graphic m_TargetGraphic;
        [SerializeField]
        private Transition m_Transition = Transition.ColorTint;
        [SerializeField]
        private ColorBlock m_Colors = ColorBlock.defaultColorBlock;
        [SerializeField]
        private SpriteState m_SpriteState;
        [SerializeField]
        private Navigation m_Navigation = Navigation.defaultNavigation;

        private bool mPointerDown;
        private bool mPointerInside;
        private bool mSelected;

        public static List<Selectable> allSelectables
        {
            get { return sAll; }
        }

        public bool interactable
        {
            get { return m_Interactable; }
            set
            {
                if (m_Interactable != value)
                {
                    m_Interactable = value;
                    if (!value && EventSystem.current != null && EventSystem.current.currentSelectedGameObject == gameObject)
                    {
                        EventSystem.current.SetSelectedGameObject(null);
                    }
                    OnSetProperty();
                }
            }
        }

        public Graphic targetGraphic
        {
            get { return m_TargetGraphic; }
            set { m_TargetGraphic = value; OnSetProperty(); }
        }

        public Image image
        {
            get { return m_TargetGraphic as Image; }
            set { m_TargetGraphic = value; }
        }

        public Transition transition
        {
            get { return m_Transition; }
            // Unlike Unity, whose setter reapplies the current state's look through OnSetProperty
            // when the value changes, this stub only stores the new transition.
            set { m_Transition = value; }
        }

        public ColorBlock colors
        {
            get { return m_Colors; }
            set { m_Colors = value; OnSetProperty(); }
        }

        public SpriteState spriteState
        {
            get { return m_SpriteState; }
            set { m_SpriteState = value; }
        }

        public Navigation navigation
        {
            get { return m_Navigation; }
            set { m_Navigation = value; }
        }

        public Animator animator
        {
            get { return GetComponent<Animator>(); }
        }

        protected SelectionState currentSelectionState
        {
            get
            {
                if (!IsInteractable())
                {
                    return SelectionState.Disabled;
                }
                if (mPointerDown)
                {
                    return SelectionState.Pressed;
                }
                return mPointerInside || mSelected ? SelectionState.Highlighted : SelectionState.Normal;
            }
        }

        protected override void Awake()
        {
            if (m_TargetGraphic == null)
            {
                m_TargetGraphic = GetComponent<Graphic>();
            }
        }

        /// <summary>
        /// Unity's OnEnable also applies the current state's tint at once; this stub only adds the
        /// control to the list, so the graphic keeps its colour until the next pointer, selection
        /// or property event.
        /// </summary>
        protected override void OnEnable()
        {
            base.OnEnable();
            sAll.Add(this);
        }

        /// <summary>
        /// Unity also clears the selected flag here and snaps the tint back to white at once; this
        /// stub clears only the two pointer flags and leaves the graphic's colour as it was.
        /// </summary>
        protected override void OnDisable()
        {
            sAll.Remove(this);
            mPointerDown = false;
            mPointerInside = false;
            base.OnDisable();
        }

        // Interactable unless a parent CanvasGroup says otherwise.
        public virtual bool IsInteractable()
        {
            if (!m_Interactable)
            {
                return false;
            }
            for (Transform t = transform; t != null; t = t.parent)
            {
                CanvasGroup g = t.gameObject.FindComponent(typeof(CanvasGroup)) as CanvasGroup;
                if (g != null && g.enabled)
                {
                    if (!g.interactable)
                    {
                        return false;
                    }
                    if (g.ignoreParentGroups)
                    {
                        break;
                    }
                }
            }
            return true;
        }

        protected virtual void OnSetProperty()
        {
            DoStateTransition(currentSelectionState, false);
        }

        /// <summary>
        /// Only ColorTint is carried out; SpriteSwap and Animation change nothing in this stub,
        /// whereas Unity swaps to the state's sprite or sets the animator's trigger for the state.
        /// </summary>
        protected virtual void DoStateTransition(SelectionState state, bool instant)
        {
            if (m_Transition == Transition.ColorTint && m_TargetGraphic != null)
            {
                Color c;
                switch (state)
                {
                    case SelectionState.Pressed: c = m_Colors.pressedColor; break;
                    case SelectionState.Highlighted: c = m_Colors.highlightedColor; break;
                    case SelectionState.Disabled: c = m_Colors.disabledColor; break;
                    default: c = m_Colors.normalColor; break;
                }
                m_TargetGraphic.CrossFadeColor(c * m_Colors.colorMultiplier, instant ? 0f : m_Colors.fadeDuration, true, true);
            }
        }

        protected bool IsPressed()
        {
            return IsActive() && mPointerDown;
        }

        protected bool IsHighlighted(BaseEventData eventData)
        {
            return IsActive() && (mPointerInside || mSelected);
        }

        public virtual void Select()
        {
            if (EventSystem.current != null && !EventSystem.current.alreadySelecting)
            {
                EventSystem.current.SetSelectedGameObject(gameObject);
            }
        }

        public virtual void OnPointerDown(PointerEventData eventData)
        {
            if (eventData.button != PointerEventData.InputButton.Left)
            {
                return;
            }
            if (IsInteractable() && navigation.mode != Navigation.Mode.None && EventSystem.current != null)
            {
                EventSystem.current.SetSelectedGameObject(gameObject, eventData);
            }
            mPointerDown = true;
            DoStateTransition(currentSelectionState, false);
        }

        public virtual void OnPointerUp(PointerEventData eventData)
        {
            if (eventData.button != PointerEventData.InputButton.Left)
            {
                return;
            }
            mPointerDown = false;
            DoStateTransition(currentSelectionState, false);
        }

        public virtual void OnPointerEnter(PointerEventData eventData)
        {
            mPointerInside = true;
            DoStateTransition(currentSelectionState, false);
        }

        public virtual void OnPointerExit(PointerEventData eventData)
        {
            mPointerInside = false;
            DoStateTransition(currentSelectionState, false);
        }

        public virtual void OnSelect(BaseEventData eventData)
        {
            mSelected = true;
            DoStateTransition(currentSelectionState, false);
        }

        public virtual void OnDeselect(BaseEventData eventData)
        {
            mSelected = false;
            DoStateTransition(currentSelectionState, false);
        }

        /// <summary>
        /// Unity returns the stored neighbour only in Explicit mode, searches for the nearest
        /// selectable by position in the other modes and gives null for None; this stub always
        /// returns the stored field, whatever the mode.
        /// </summary>
        public virtual Selectable FindSelectableOnUp() { return m_Navigation.selectOnUp; }
        public virtual Selectable FindSelectableOnDown() { return m_Navigation.selectOnDown; }
        public virtual Selectable FindSelectableOnLeft() { return m_Navigation.selectOnLeft; }
        public virtual Selectable FindSelectableOnRight() { return m_Navigation.selectOnRight; }
    }

    public class Button : Selectable, IPointerClickHandler, ISubmitHandler
    {
        [Serializable]
        public class ButtonClickedEvent : UnityEvent
        {
        }

        [SerializeField]
        private ButtonClickedEvent m_OnClick = new ButtonClickedEvent();

        public ButtonClickedEvent onClick
        {
            get { return m_OnClick; }
            set { m_OnClick = value; }
        }

        private void Press()
        {
            if (!IsActive() || !IsInteractable())
            {
                return;
            }
            m_OnClick.Invoke();
        }

        public virtual void OnPointerClick(PointerEventData eventData)
        {
            if (eventData.button != PointerEventData.InputButton.Left)
            {
                return;
            }
            Press();
        }

        /// <summary>
        /// On submit Unity also shows the pressed state and fades it back over fadeDuration; this
        /// stub only invokes onClick.
        /// </summary>
        public virtual void OnSubmit(BaseEventData eventData)
        {
            Press();
        }
    }

    public class Toggle : Selectable, IPointerClickHandler, ISubmitHandler
    {
        public enum ToggleTransition
        {
            None = 0,
            Fade = 1
        }

        [Serializable]
        public class ToggleEvent : UnityEvent<bool>
        {
        }

        [SerializeField]
        private bool m_IsOn;
        [SerializeField]
        private ToggleGroup m_Group;
        public ToggleTransition toggleTransition = ToggleTransition.Fade;
        public Graphic graphic;
        public ToggleEvent onValueChanged = new ToggleEvent();

        public ToggleGroup group
        {
            get { return m_Group; }
            set
            {
                if (m_Group != null)
                {
                    m_Group.UnregisterToggle(this);
                }
                m_Group = value;
                if (m_Group != null && IsActive())
                {
                    m_Group.RegisterToggle(this);
                    if (m_IsOn)
                    {
                        m_Group.NotifyToggleOn(this);
                    }
                }
            }
        }

        public bool isOn
        {
            get { return m_IsOn; }
            set { Set(value, true); }
        }

        public void SetIsOnWithoutNotify(bool value)
        {
            Set(value, false);
        }

        private void Set(bool value, bool sendCallback)
        {
            if (m_IsOn == value)
            {
                return;
            }
            m_IsOn = value;
            if (m_Group != null && IsActive())
            {
                if (m_IsOn || (!m_Group.AnyTogglesOn() && !m_Group.allowSwitchOff))
                {
                    m_IsOn = true;
                    m_Group.NotifyToggleOn(this, sendCallback);
                }
            }
            UpdateGraphic();
            if (sendCallback)
            {
                onValueChanged.Invoke(m_IsOn);
            }
        }

        /// <summary>
        /// Unity fades the graphic over a tenth of a second when toggleTransition is Fade; this
        /// stub always sets the alpha instantly and never reads toggleTransition.
        /// </summary>
        private void UpdateGraphic()
        {
            if (graphic != null)
            {
                graphic.CrossFadeAlpha(m_IsOn ? 1f : 0f, 0f, true);
            }
        }

        protected override void OnEnable()
        {
            base.OnEnable();
            if (m_Group != null)
            {
                m_Group.RegisterToggle(this);
                if (m_IsOn)
                {
                    m_Group.NotifyToggleOn(this, false);
                }
            }
            UpdateGraphic();
        }

        protected override void OnDisable()
        {
            if (m_Group != null)
            {
                m_Group.UnregisterToggle(this);
            }
            base.OnDisable();
        }

        private void InternalToggle()
        {
            if (!IsActive() || !IsInteractable())
            {
                return;
            }
            isOn = !isOn;
        }

        public virtual void OnPointerClick(PointerEventData eventData)
        {
            if (eventData.button != PointerEventData.InputButton.Left)
            {
                return;
            }
            InternalToggle();
        }

        public virtual void OnSubmit(BaseEventData eventData)
        {
            InternalToggle();
        }
    }

    public class ToggleGroup : UIBehaviour
    {
        [SerializeField]
        private bool m_AllowSwitchOff;
        private readonly List<Toggle> mToggles = new List<Toggle>();

        public bool allowSwitchOff
        {
            get { return m_AllowSwitchOff; }
            set { m_AllowSwitchOff = value; }
        }

        public void RegisterToggle(Toggle toggle)
        {
            if (!mToggles.Contains(toggle))
            {
                mToggles.Add(toggle);
            }
        }

        public void UnregisterToggle(Toggle toggle)
        {
            mToggles.Remove(toggle);
        }

        public void NotifyToggleOn(Toggle toggle)
        {
            NotifyToggleOn(toggle, true);
        }

        /// <summary>
        /// Unity throws an ArgumentException when the toggle is not registered in this group; this
        /// stub accepts any toggle and just turns every other registered toggle off.
        /// </summary>
        public void NotifyToggleOn(Toggle toggle, bool sendCallback)
        {
            foreach (Toggle t in mToggles.ToArray())
            {
                if (t != toggle)
                {
                    if (sendCallback)
                    {
                        t.isOn = false;
                    }
                    else
                    {
                        t.SetIsOnWithoutNotify(false);
                    }
                }
            }
        }

        public bool AnyTogglesOn()
        {
            foreach (Toggle t in mToggles)
            {
                if (t.isOn)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Unity returns a lazy query that reads isOn when it is enumerated; this stub returns a
        /// list copied at call time.
        /// </summary>
        public IEnumerable<Toggle> ActiveToggles()
        {
            List<Toggle> on = new List<Toggle>();
            foreach (Toggle t in mToggles)
            {
                if (t.isOn)
                {
                    on.Add(t);
                }
            }
            return on;
        }

        public void SetAllTogglesOff()
        {
            bool old = m_AllowSwitchOff;
            m_AllowSwitchOff = true;
            foreach (Toggle t in mToggles.ToArray())
            {
                t.isOn = false;
            }
            m_AllowSwitchOff = old;
        }
    }

    public class Slider : Selectable, IDragHandler, IInitializePotentialDragHandler
    {
        public enum Direction
        {
            LeftToRight = 0,
            RightToLeft = 1,
            BottomToTop = 2,
            TopToBottom = 3
        }

        [Serializable]
        public class SliderEvent : UnityEvent<float>
        {
        }

        [SerializeField]
        private RectTransform m_FillRect;
        [SerializeField]
        private RectTransform m_HandleRect;
        [SerializeField]
        private Direction m_Direction = Direction.LeftToRight;
        [SerializeField]
        private float m_MinValue;
        [SerializeField]
        private float m_MaxValue = 1f;
        [SerializeField]
        private bool m_WholeNumbers;
        [SerializeField]
        protected float m_Value;
        [SerializeField]
        private SliderEvent m_OnValueChanged = new SliderEvent();

        public RectTransform fillRect { get { return m_FillRect; } set { m_FillRect = value; } }
        public RectTransform handleRect { get { return m_HandleRect; } set { m_HandleRect = value; } }
        public Direction direction { get { return m_Direction; } set { m_Direction = value; } }

        public float minValue
        {
            get { return m_MinValue; }
            set { m_MinValue = value; Set(m_Value, true); }
        }

        public float maxValue
        {
            get { return m_MaxValue; }
            set { m_MaxValue = value; Set(m_Value, true); }
        }

        public bool wholeNumbers
        {
            get { return m_WholeNumbers; }
            set { m_WholeNumbers = value; Set(m_Value, true); }
        }

        public virtual float value
        {
            get { return m_WholeNumbers ? Mathf.Round(m_Value) : m_Value; }
            set { Set(value, true); }
        }

        public float normalizedValue
        {
            get { return Mathf.Approximately(m_MinValue, m_MaxValue) ? 0f : Mathf.InverseLerp(m_MinValue, m_MaxValue, value); }
            set { this.value = Mathf.Lerp(m_MinValue, m_MaxValue, value); }
        }

        public SliderEvent onValueChanged
        {
            get { return m_OnValueChanged; }
            set { m_OnValueChanged = value; }
        }

        public void SetValueWithoutNotify(float input)
        {
            Set(input, false);
        }

        /// <summary>
        /// Unity also moves the fill and handle rects after a change; this stub only stores the
        /// value and raises the event, so fillRect, handleRect and direction have no visible
        /// effect.
        /// </summary>
        protected virtual void Set(float input, bool sendCallback)
        {
            float v = Mathf.Clamp(input, Math.Min(m_MinValue, m_MaxValue), Math.Max(m_MinValue, m_MaxValue));
            if (m_WholeNumbers)
            {
                v = Mathf.Round(v);
            }
            if (m_Value == v)
            {
                return;
            }
            m_Value = v;
            if (sendCallback)
            {
                m_OnValueChanged.Invoke(v);
            }
        }

        /// <summary>
        /// Empty here, whereas Unity sets the value from the pointer's position while dragging, so
        /// a drag on this slider changes nothing.
        /// </summary>
        public virtual void OnDrag(PointerEventData eventData)
        {
        }

        public virtual void OnInitializePotentialDrag(PointerEventData eventData)
        {
            eventData.useDragThreshold = false;
        }
    }

    public class Scrollbar : Selectable, IBeginDragHandler, IDragHandler, IInitializePotentialDragHandler
    {
        public enum Direction
        {
            LeftToRight = 0,
            RightToLeft = 1,
            BottomToTop = 2,
            TopToBottom = 3
        }

        [Serializable]
        public class ScrollEvent : UnityEvent<float>
        {
        }

        [SerializeField]
        private RectTransform m_HandleRect;
        [SerializeField]
        private Direction m_Direction = Direction.LeftToRight;
        [SerializeField]
        private float m_Value;
        [SerializeField]
        private float m_Size = 0.2f;
        [SerializeField]
        private int m_NumberOfSteps;
        [SerializeField]
        private ScrollEvent m_OnValueChanged = new ScrollEvent();

        public RectTransform handleRect { get { return m_HandleRect; } set { m_HandleRect = value; } }
        public Direction direction { get { return m_Direction; } set { m_Direction = value; } }

        public float value
        {
            get
            {
                float v = m_Value;
                if (m_NumberOfSteps > 1)
                {
                    v = Mathf.Round(v * (m_NumberOfSteps - 1)) / (m_NumberOfSteps - 1);
                }
                return v;
            }
            set { Set(value, true); }
        }

        public float size
        {
            get { return m_Size; }
            set { m_Size = Mathf.Clamp01(value); }
        }

        public int numberOfSteps
        {
            get { return m_NumberOfSteps; }
            set { m_NumberOfSteps = value; Set(m_Value, true); }
        }

        public ScrollEvent onValueChanged
        {
            get { return m_OnValueChanged; }
            set { m_OnValueChanged = value; }
        }

        public void SetValueWithoutNotify(float input)
        {
            Set(input, false);
        }

        /// <summary>
        /// Unity also redraws the handle from value and size after a change; this stub never
        /// touches handleRect.
        /// </summary>
        private void Set(float input, bool sendCallback)
        {
            float old = value;
            m_Value = Mathf.Clamp01(input);
            if (old != value && sendCallback)
            {
                m_OnValueChanged.Invoke(value);
            }
        }

        public virtual void OnBeginDrag(PointerEventData eventData)
        {
        }

        /// <summary>
        /// Empty here, whereas Unity moves the value with the pointer during a drag.
        /// </summary>
        public virtual void OnDrag(PointerEventData eventData)
        {
        }

        public virtual void OnInitializePotentialDrag(PointerEventData eventData)
        {
            eventData.useDragThreshold = false;
        }
    }
}
