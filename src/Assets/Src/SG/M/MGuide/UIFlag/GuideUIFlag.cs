/*
 * Tags UI objects under a string name so guide code can find them, lift them above other UI and
 * let them take clicks. Each enabled instance is added to a static list keyed by FlagName in
 * OnEnable and removed in OnDisable, and the key is dropped once its list is empty. Get and
 * GetList sort that list by Comparer, which by default orders by the id set in Awake. Setting
 * Highlighted adds an override-sorting Canvas, EnableClick then adds a GraphicRaycaster, and
 * clearing Highlighted destroys both and resets the click flag. Static events report highlight
 * changes, clicks, enable and disable to listeners.
 */
using Assets.Src.SG.System.Visual;
using FF.Common;
using FF.Event;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class GuideUIFlag : MonoBehaviour, IPointerClickHandler
{
    public static readonly Event<GuideUIFlag> onHighlighted = new Event<GuideUIFlag>();
    public static readonly Event<GuideUIFlag> onUnhighlighted = new Event<GuideUIFlag>();
    public static readonly Event<GuideUIFlag> onClick = new Event<GuideUIFlag>();
    public static readonly Event<GuideUIFlag> onEnable = new Event<GuideUIFlag>();
    public static readonly Event<GuideUIFlag> onDisable = new Event<GuideUIFlag>();


    /// <summary>
    /// Gives this instance's position in its name's list, in whatever order the last Get or GetList
    /// sort left it; an unknown name gives 0, and IndexOf gives -1 if this instance is not in the
    /// list.
    /// </summary>
    public int Index
    {
        get
        {
            List<GuideUIFlag> l;
            if (insDic.TryGetValue(flagName, out l))
            {
                return l.IndexOf(this);
            }
            return 0;
        }
    }

    public virtual string FlagName
    {
        get
        {
            return flagName;
        }
    }

    /// <summary>
    /// Sorts the shared list in place on every call, using the first element's Comparer, then picks
    /// by index; an unknown name, an empty list or an index at or past Count gives null. Example:
    /// flags with ids 7, 3 and 5 sort to 3, 5, 7, so index 1 returns the id-5 flag.
    /// </summary>
    public static GuideUIFlag Get(string flagName, int index)
    {
        List<GuideUIFlag> l;
        if (insDic.TryGetValue(flagName, out l))
        {
            if (l.Count == 0) return null;
            l.Sort(l[0].Comparer);
            if (index < l.Count)
            {
                return l[index];
            }
        }
        return null;
    }

    /// <summary>
    /// Returns the live registry list itself, so later enables and disables show up in it; an
    /// unknown name gets a new empty list that is not registered.
    /// </summary>
    public static IList<GuideUIFlag> GetList(string flagName)
    {
        List<GuideUIFlag> l;
        if (insDic.TryGetValue(flagName, out l))
        {
            if (l.Count == 0) return l;
            l.Sort(l[0].Comparer);
            return l;
        }
        return new List<GuideUIFlag>();
    }

    public bool Highlighted
    {
        get
        {
            return mHighlighted;
        }
        set
        {
            // Acts only when the value changes, so setting the same value twice adds or destroys
            // nothing.
            if (mHighlighted != value)
            {
                mHighlighted = value;
                if (mHighlighted)
                {
                    // A Canvas with overrideSorting and order 10 draws this object above UI in
                    // canvases with a lower sorting order.
                    mCanvas = gameObject.AddComponent<Canvas>();
                    mCanvas.overrideSorting = true;
                    mCanvas.sortingOrder = 10;
                    onHighlighted.Trigger(this);
                }
                else
                {
                    // The raycaster is destroyed before the canvas because a GraphicRaycaster
                    // requires a Canvas; mEnableClick is cleared so a later EnableClick = true
                    // adds a new raycaster.
                    Destroy(mGraphicRaycaster);
                    mGraphicRaycaster = null;
                    mEnableClick = false;
                    Destroy(mCanvas);
                    mCanvas = null;
                    onUnhighlighted.Trigger(this);
                }
            }
        }
    }

    /// <summary>
    /// Turning this off only clears the flag; the raycaster it added is removed only when
    /// Highlighted becomes false.
    /// </summary>
    public bool EnableClick
    {
        get
        {
            return mEnableClick;
        }
        set
        {
            if (mEnableClick != value)
            {
                mEnableClick = value;
                if (mEnableClick)
                {
                    mGraphicRaycaster = gameObject.AddComponent<GraphicRaycaster>();
                }
            }
        }
    }

    /// <summary>
    /// Sends a synthetic pointer click to the first UIEventCatcher found on this object or its
    /// active children, else the first SGToggle, else the first Button; it stops after the first
    /// match and does nothing if none is found.
    /// </summary>
    public void SimulationClick()
    {
        UIEventCatcher btn = GetComponentInChildren<UIEventCatcher>();

        if (btn.IsNotNull())
        {
            var pointerData = new PointerEventData(EventSystem.current);
            pointerData.pointerPress = btn.gameObject;
            ExecuteEvents.Execute(btn.gameObject, pointerData, ExecuteEvents.pointerClickHandler);
            return;
        }

        SGToggle toggle = GetComponentInChildren<SGToggle>();
        if (toggle.IsNotNull())
        {
            var pointerData = new PointerEventData(EventSystem.current);
            pointerData.pointerPress = toggle.gameObject;
            ExecuteEvents.Execute(toggle.gameObject, pointerData, ExecuteEvents.pointerClickHandler);
            return;
        }

        Button button = GetComponentInChildren<Button>();
        if (button.IsNotNull())
        {
            var pointerData = new PointerEventData(EventSystem.current);
            pointerData.pointerPress = button.gameObject;
            ExecuteEvents.Execute(button.gameObject, pointerData, ExecuteEvents.pointerClickHandler);
            return;
        }
    }

    [SerializeField]
    protected string flagName;
    /// <summary>
    /// Overwritten in Awake, so a value saved in the inspector is not used for ordering.
    /// </summary>
    [SerializeField]
    private int id;

    void IPointerClickHandler.OnPointerClick(PointerEventData eventData)
    {
        //必须先执行了事件，再检查高亮和监听
        onClick.Trigger(this);
    }

    /// <summary>
    /// Shared by all instances and subclasses; it holds only enabled instances.
    /// </summary>
    protected static Dictionary<string, List<GuideUIFlag>> insDic = new Dictionary<string, List<GuideUIFlag>>();

    private bool mHighlighted = false;
    private bool mEnableClick = false;
    private Canvas mCanvas;
    private GraphicRaycaster mGraphicRaycaster;

    private void Awake()
    {
        id = IDs.NewID("GuideUIFlag");
    }

    /// <summary>
    /// Registers before raising onEnable so listeners can already find this instance through Get.
    /// </summary>
    protected virtual void OnEnable()
    {
        List<GuideUIFlag> l;
        if (!insDic.TryGetValue(FlagName, out l))
        {
            l = new List<GuideUIFlag>();
            insDic.Add(FlagName, l);
        }
        l.Add(this);
        onEnable.Trigger(this);
    }

    /// <summary>
    /// Unregisters before raising onDisable, so listeners no longer see this instance in the
    /// registry.
    /// </summary>
    protected virtual void OnDisable()
    {
        List<GuideUIFlag> l;
        if (insDic.TryGetValue(FlagName, out l))
        {
            l.Remove(this);
            if (l.IsBlank())
            {
                insDic.Remove(FlagName);
            }
        }
        onDisable.Trigger(this);
    }

    /// <summary>
    /// Orders by ascending id: ids 3 and 5 give -2, so the id-3 flag sorts first.
    /// </summary>
    protected virtual int Comparer(GuideUIFlag a, GuideUIFlag b)
    {
        return a.id - b.id;
    }
}
