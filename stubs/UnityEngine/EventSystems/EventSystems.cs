// Stand-in for Unity's UnityEngine.EventSystems (UIBehaviour, EventSystem, event data, handler interfaces,
// ExecuteEvents, input modules and raycasters): called members only. No pointer exists: events come from the Player's
// commands (click) through ExecuteEvents.
using System;
using System.Collections.Generic;

namespace UnityEngine.EventSystems
{
    public abstract class UIBehaviour : MonoBehaviour
    {
        protected virtual void Awake()
        {
        }

        protected virtual void OnEnable()
        {
        }

        protected virtual void Start()
        {
        }

        protected virtual void OnDisable()
        {
        }

        protected virtual void OnDestroy()
        {
        }

        public virtual bool IsActive()
        {
            return isActiveAndEnabled;
        }

        public bool IsDestroyed()
        {
            return this == null;
        }

        protected virtual void OnRectTransformDimensionsChange()
        {
        }

        protected virtual void OnBeforeTransformParentChanged()
        {
        }

        protected virtual void OnTransformParentChanged()
        {
        }

        protected virtual void OnDidApplyAnimationProperties()
        {
        }

        protected virtual void OnCanvasGroupChanged()
        {
        }

        protected virtual void OnCanvasHierarchyChanged()
        {
        }
    }

    public interface IEventSystemHandler
    {
    }

    public interface IPointerEnterHandler : IEventSystemHandler
    {
        void OnPointerEnter(PointerEventData eventData);
    }

    public interface IPointerExitHandler : IEventSystemHandler
    {
        void OnPointerExit(PointerEventData eventData);
    }

    public interface IPointerDownHandler : IEventSystemHandler
    {
        void OnPointerDown(PointerEventData eventData);
    }

    public interface IPointerUpHandler : IEventSystemHandler
    {
        void OnPointerUp(PointerEventData eventData);
    }

    public interface IPointerClickHandler : IEventSystemHandler
    {
        void OnPointerClick(PointerEventData eventData);
    }

    public interface IInitializePotentialDragHandler : IEventSystemHandler
    {
        void OnInitializePotentialDrag(PointerEventData eventData);
    }

    public interface IBeginDragHandler : IEventSystemHandler
    {
        void OnBeginDrag(PointerEventData eventData);
    }

    public interface IDragHandler : IEventSystemHandler
    {
        void OnDrag(PointerEventData eventData);
    }

    public interface IEndDragHandler : IEventSystemHandler
    {
        void OnEndDrag(PointerEventData eventData);
    }

    public interface IDropHandler : IEventSystemHandler
    {
        void OnDrop(PointerEventData eventData);
    }

    public interface IScrollHandler : IEventSystemHandler
    {
        void OnScroll(PointerEventData eventData);
    }

    public interface IUpdateSelectedHandler : IEventSystemHandler
    {
        void OnUpdateSelected(BaseEventData eventData);
    }

    public interface ISelectHandler : IEventSystemHandler
    {
        void OnSelect(BaseEventData eventData);
    }

    public interface IDeselectHandler : IEventSystemHandler
    {
        void OnDeselect(BaseEventData eventData);
    }

    public interface IMoveHandler : IEventSystemHandler
    {
        void OnMove(AxisEventData eventData);
    }

    public interface ISubmitHandler : IEventSystemHandler
    {
        void OnSubmit(BaseEventData eventData);
    }

    public interface ICancelHandler : IEventSystemHandler
    {
        void OnCancel(BaseEventData eventData);
    }

    public abstract class AbstractEventData
    {
        protected bool m_Used;

        public virtual void Reset()
        {
            m_Used = false;
        }

        public virtual void Use()
        {
            m_Used = true;
        }

        public virtual bool used
        {
            get { return m_Used; }
        }
    }

    public class BaseEventData : AbstractEventData
    {
        private readonly EventSystem mEventSystem;

        public BaseEventData(EventSystem eventSystem)
        {
            mEventSystem = eventSystem;
        }

        public BaseInputModule currentInputModule
        {
            get { return mEventSystem == null ? null : mEventSystem.currentInputModule; }
        }

        public GameObject selectedObject
        {
            get { return mEventSystem == null ? null : mEventSystem.currentSelectedGameObject; }
            set
            {
                if (mEventSystem != null)
                {
                    mEventSystem.SetSelectedGameObject(value, this);
                }
            }
        }
    }

    public enum MoveDirection
    {
        Left = 0,
        Up = 1,
        Right = 2,
        Down = 3,
        None = 4
    }

    public class AxisEventData : BaseEventData
    {
        public AxisEventData(EventSystem eventSystem) : base(eventSystem)
        {
            moveVector = Vector2.zero;
            moveDir = MoveDirection.None;
        }

        public Vector2 moveVector { get; set; }
        public MoveDirection moveDir { get; set; }
    }

    public struct RaycastResult
    {
        private GameObject m_GameObject;

        public GameObject gameObject
        {
            get { return m_GameObject; }
            set { m_GameObject = value; }
        }

        public BaseRaycaster module;
        public float distance;
        public float index;
        public int depth;
        public int sortingLayer;
        public int sortingOrder;
        public Vector3 worldPosition;
        public Vector3 worldNormal;
        public Vector2 screenPosition;

        public bool isValid
        {
            get { return module != null && gameObject != null; }
        }

        public void Clear()
        {
            this = new RaycastResult();
        }
    }

    public class PointerEventData : BaseEventData
    {
        public enum InputButton
        {
            Left = 0,
            Right = 1,
            Middle = 2
        }

        public enum FramePressState
        {
            Pressed = 0,
            Released = 1,
            PressedAndReleased = 2,
            NotChanged = 3
        }

        public List<GameObject> hovered = new List<GameObject>();

        public PointerEventData(EventSystem eventSystem) : base(eventSystem)
        {
            eligibleForClick = false;
            pointerId = -1;
            clickCount = 0;
            useDragThreshold = true;
        }

        public GameObject pointerEnter { get; set; }
        public GameObject lastPress { get; private set; }
        public GameObject rawPointerPress { get; set; }
        public GameObject pointerDrag { get; set; }
        public RaycastResult pointerCurrentRaycast { get; set; }
        public RaycastResult pointerPressRaycast { get; set; }
        public bool eligibleForClick { get; set; }
        public int pointerId { get; set; }
        public Vector2 position { get; set; }
        public Vector2 delta { get; set; }
        public Vector2 pressPosition { get; set; }
        public float clickTime { get; set; }
        public int clickCount { get; set; }
        public Vector2 scrollDelta { get; set; }
        public bool useDragThreshold { get; set; }
        public bool dragging { get; set; }
        public InputButton button { get; set; }

        private GameObject mPointerPress;

        public GameObject pointerPress
        {
            get { return mPointerPress; }
            set
            {
                if (mPointerPress != value)
                {
                    lastPress = mPointerPress;
                    mPointerPress = value;
                }
            }
        }

        public Camera enterEventCamera
        {
            get { return pointerCurrentRaycast.module == null ? null : pointerCurrentRaycast.module.eventCamera; }
        }

        public Camera pressEventCamera
        {
            get { return pointerPressRaycast.module == null ? null : pointerPressRaycast.module.eventCamera; }
        }

        public bool IsPointerMoving()
        {
            return delta.sqrMagnitude > 0f;
        }

        public bool IsScrolling()
        {
            return scrollDelta.sqrMagnitude > 0f;
        }

        public override string ToString()
        {
            // Unity's text lists many more fields; this one gives only position, button and
            // pointer press.
            return "<b>Position</b>: " + position + "\n<b>button</b>: " + button + "\n<b>pointerPress</b>: " + pointerPress;
        }
    }

    public static class ExecuteEvents
    {
        public delegate void EventFunction<T1>(T1 handler, BaseEventData eventData);

        public static T ValidateEventData<T>(BaseEventData data) where T : class
        {
            T t = data as T;
            if (t == null)
            {
                throw new ArgumentException(string.Format("Invalid type: {0} passed to event expecting {1}", data == null ? "null" : data.GetType().ToString(), typeof(T)));
            }
            return t;
        }

        public static readonly EventFunction<IPointerEnterHandler> pointerEnterHandler = delegate(IPointerEnterHandler h, BaseEventData d) { h.OnPointerEnter(ValidateEventData<PointerEventData>(d)); };
        public static readonly EventFunction<IPointerExitHandler> pointerExitHandler = delegate(IPointerExitHandler h, BaseEventData d) { h.OnPointerExit(ValidateEventData<PointerEventData>(d)); };
        public static readonly EventFunction<IPointerDownHandler> pointerDownHandler = delegate(IPointerDownHandler h, BaseEventData d) { h.OnPointerDown(ValidateEventData<PointerEventData>(d)); };
        public static readonly EventFunction<IPointerUpHandler> pointerUpHandler = delegate(IPointerUpHandler h, BaseEventData d) { h.OnPointerUp(ValidateEventData<PointerEventData>(d)); };
        public static readonly EventFunction<IPointerClickHandler> pointerClickHandler = delegate(IPointerClickHandler h, BaseEventData d) { h.OnPointerClick(ValidateEventData<PointerEventData>(d)); };
        public static readonly EventFunction<IInitializePotentialDragHandler> initializePotentialDrag = delegate(IInitializePotentialDragHandler h, BaseEventData d) { h.OnInitializePotentialDrag(ValidateEventData<PointerEventData>(d)); };
        public static readonly EventFunction<IBeginDragHandler> beginDragHandler = delegate(IBeginDragHandler h, BaseEventData d) { h.OnBeginDrag(ValidateEventData<PointerEventData>(d)); };
        public static readonly EventFunction<IDragHandler> dragHandler = delegate(IDragHandler h, BaseEventData d) { h.OnDrag(ValidateEventData<PointerEventData>(d)); };
        public static readonly EventFunction<IEndDragHandler> endDragHandler = delegate(IEndDragHandler h, BaseEventData d) { h.OnEndDrag(ValidateEventData<PointerEventData>(d)); };
        public static readonly EventFunction<IDropHandler> dropHandler = delegate(IDropHandler h, BaseEventData d) { h.OnDrop(ValidateEventData<PointerEventData>(d)); };
        public static readonly EventFunction<IScrollHandler> scrollHandler = delegate(IScrollHandler h, BaseEventData d) { h.OnScroll(ValidateEventData<PointerEventData>(d)); };
        public static readonly EventFunction<IUpdateSelectedHandler> updateSelectedHandler = delegate(IUpdateSelectedHandler h, BaseEventData d) { h.OnUpdateSelected(d); };
        public static readonly EventFunction<ISelectHandler> selectHandler = delegate(ISelectHandler h, BaseEventData d) { h.OnSelect(d); };
        public static readonly EventFunction<IDeselectHandler> deselectHandler = delegate(IDeselectHandler h, BaseEventData d) { h.OnDeselect(d); };
        public static readonly EventFunction<IMoveHandler> moveHandler = delegate(IMoveHandler h, BaseEventData d) { h.OnMove(ValidateEventData<AxisEventData>(d)); };
        public static readonly EventFunction<ISubmitHandler> submitHandler = delegate(ISubmitHandler h, BaseEventData d) { h.OnSubmit(d); };
        public static readonly EventFunction<ICancelHandler> cancelHandler = delegate(ICancelHandler h, BaseEventData d) { h.OnCancel(d); };

        private static List<T> Handlers<T>(GameObject target) where T : IEventSystemHandler
        {
            List<T> result = new List<T>();
            if (target == null || !target.activeInHierarchy)
            {
                return result;
            }
            foreach (Component c in target.GetComponents<Component>())
            {
                Behaviour b = c as Behaviour;
                if (c is T && (b == null || b.isActiveAndEnabled))
                {
                    result.Add((T)(object)c);
                }
            }
            return result;
        }

        // Calls the handler on every active, enabled component of target implementing T; true when one was found.
        public static bool Execute<T>(GameObject target, BaseEventData eventData, EventFunction<T> functor) where T : IEventSystemHandler
        {
            List<T> handlers = Handlers<T>(target);
            foreach (T h in handlers)
            {
                try
                {
                    functor(h, eventData);
                }
                catch (Exception e)
                {
                    Debug.LogException(e);
                }
            }
            return handlers.Count > 0;
        }

        public static GameObject ExecuteHierarchy<T>(GameObject root, BaseEventData eventData, EventFunction<T> callbackFunction) where T : IEventSystemHandler
        {
            for (Transform t = root == null ? null : root.transform; t != null; t = t.parent)
            {
                if (Execute(t.gameObject, eventData, callbackFunction))
                {
                    return t.gameObject;
                }
                if (eventData != null && eventData.used)
                {
                    break;
                }
            }
            return null;
        }

        public static bool CanHandleEvent<T>(GameObject go) where T : IEventSystemHandler
        {
            return Handlers<T>(go).Count > 0;
        }

        public static GameObject GetEventHandler<T>(GameObject root) where T : IEventSystemHandler
        {
            for (Transform t = root == null ? null : root.transform; t != null; t = t.parent)
            {
                if (CanHandleEvent<T>(t.gameObject))
                {
                    return t.gameObject;
                }
            }
            return null;
        }
    }

    public class EventSystem : UIBehaviour
    {
        private static readonly List<EventSystem> sSystems = new List<EventSystem>();
        private GameObject mSelected;
        private bool mSelectionGuard;

        public static EventSystem current
        {
            get { return sSystems.Count > 0 ? sSystems[0] : null; }
            set
            {
                sSystems.Remove(value);
                sSystems.Insert(0, value);
            }
        }

        /// <summary>
        /// In Unity these start at true and 10 pixels, the inspector defaults; here the
        /// auto-properties start at false and 0 until something sets them.
        /// </summary>
        public bool sendNavigationEvents { get; set; }
        public int pixelDragThreshold { get; set; }
        public GameObject firstSelectedGameObject { get; set; }

        public BaseInputModule currentInputModule
        {
            // Unity returns the module the system activated during its update; this stub returns
            // the first BaseInputModule component on the same object, whether or not it is
            // enabled.
            get { return GetComponent<BaseInputModule>(); }
        }

        public GameObject currentSelectedGameObject
        {
            get { return mSelected; }
        }

        public bool alreadySelecting
        {
            get { return mSelectionGuard; }
        }

        protected override void OnEnable()
        {
            base.OnEnable();
            sSystems.Add(this);
        }

        protected override void OnDisable()
        {
            sSystems.Remove(this);
            base.OnDisable();
        }

        public void SetSelectedGameObject(GameObject selected)
        {
            SetSelectedGameObject(selected, new BaseEventData(this));
        }

        public void SetSelectedGameObject(GameObject selected, BaseEventData pointer)
        {
            // A call made while another selection change is running is dropped silently here,
            // where Unity also logs an error.
            if (mSelectionGuard || selected == mSelected)
            {
                return;
            }
            mSelectionGuard = true;
            ExecuteEvents.Execute(mSelected, pointer, ExecuteEvents.deselectHandler);
            mSelected = selected;
            ExecuteEvents.Execute(mSelected, pointer, ExecuteEvents.selectHandler);
            mSelectionGuard = false;
        }

        public bool IsPointerOverGameObject()
        {
            // Always false in this stub, since no pointer exists; Unity reports whether the
            // pointer is over an object that takes events.
            return false;
        }

        public bool IsPointerOverGameObject(int pointerId)
        {
            // Same fixed false for any pointer id.
            return false;
        }

        public void RaycastAll(PointerEventData eventData, List<RaycastResult> raycastResults)
        {
            // Only empties the list: no raycaster is consulted, so the results stay empty, where
            // Unity fills and sorts hits from every active raycaster.
            raycastResults.Clear();
        }
    }

    public abstract class BaseInputModule : UIBehaviour
    {
        /// <summary>
        /// Abstract in Unity, where the active module reads input here; the stub's body does
        /// nothing.
        /// </summary>
        public virtual void Process()
        {
        }

        public virtual bool IsPointerOverGameObject(int pointerId)
        {
            return false;
        }
    }

    public abstract class PointerInputModule : BaseInputModule
    {
    }

    public class StandaloneInputModule : PointerInputModule
    {
        public bool forceModuleActive { get; set; }
    }

    public abstract class BaseRaycaster : UIBehaviour
    {
        public abstract Camera eventCamera { get; }

        /// <summary>
        /// Abstract in Unity; here the default adds no results.
        /// </summary>
        public virtual void Raycast(PointerEventData eventData, List<RaycastResult> resultAppendList)
        {
        }
    }
}
