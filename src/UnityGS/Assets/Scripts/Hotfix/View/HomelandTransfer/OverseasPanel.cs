/*
 * Shows a scrollable grid of places. BindData hooks the view data's place and travel-route
 * dictionaries so that visuals are pooled or cloned when an entry is added and released when it is
 * removed. It also sizes the content from the area and a configured place size, then focuses the
 * own position. Each scroll or focus runs UpdateAll, which recomputes the content and viewport
 * rects and reuses them to tile background pieces per chunk, publish the visible area and aim an
 * edge arrow at the own position. A floating label shows the centre place while scrolling and
 * fades once Update sees movement stop.
 */
using DG.Tweening;
using FF.Common;
using FF.Event.Observable;
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

using Assets.Src.SG.M.MWorld.View;
using Assets.Src.SG.M.MWorld.Domain;
using Assets.Src.SG.M.MWorld.Visual;
using Assets.Src.Core.Common;
class OverseasPanel : Assets.Src.SG.System.Visual.UIVisualElement
{
    /// <summary>
    /// Extra width and height added to the viewport rect when choosing background chunks;
    /// UpdateRects keeps it centred, so this is 10 units per side.
    /// </summary>
    private const float DETECTOR_OVER_SIZE = 20f;
    #region ViewElements
    [SerializeField]
    private ScrollRect scrollRect;
    [SerializeField]
    private RectTransform content, viewPort, bgPanel;
    [SerializeField]
    private OverseasBGPuzzle bgPuzzle;
    [SerializeField]
    private RectTransform placePanel;
    [SerializeField]
    private List<PlaceVisual> placeVisualProtos;
    [SerializeField]
    private RectTransform travelRoutePanel;
    [SerializeField]
    private TravelRouteVisual travelRouteProto;
    [SerializeField]
    private RectTransform travelRouteTagPanel;
    [SerializeField]
    private TravelRouteTagVisual travelRouteTagProto;
    [SerializeField]
    private RectTransform directionIndicator;
    [SerializeField]
    private Text directionIndicatorText;
    [SerializeField]
    private RectTransform directionIndicatorPanel;
    [SerializeField]
    private SmallMapPanel smallMapPanel;
    [SerializeField]
    private CanvasGroup posFloat;
    [SerializeField]
    private Text posFloatText;
    /// <summary>
    /// Root canvas, found by name in BindData; its transform is the space in which the viewport
    /// bounds are measured.
    /// </summary>
    private Canvas mCanvas;
    private RectTransform mCanvasTrans;
    #endregion
    #region Properties
    Area PlaceArea
    {
        get { return mViewData.GlobalArea.Value; }
    }
    /// <summary>
    /// Content size in units is place size times area size, e.g. place (100, 50) in a 30×20 area
    /// gives 3000×1000.
    /// </summary>
    float OvWidth
    {
        get { return mPlaceSize.x * PlaceArea.Width; }
    }
    float OvHeight
    {
        get { return mPlaceSize.y * PlaceArea.Height; }
    }
    #endregion
    #region Fields
    /// <summary>
    /// Rebuilt by UpdateRects: mContentRect is the content rect offset by its anchored position,
    /// and the local viewport rect is the viewport offset by minus the content position.
    /// </summary>
    private Rect mContentRect, mViewPortRect;
    private Rect mLocalContentRect, mLocalViewPortRect;
    /// <summary>
    /// Viewport grown by DETECTOR_OVER_SIZE and clipped to the content; it selects which background
    /// chunks get pieces.
    /// </summary>
    private Rect mLocalDetectorRect;
    private Vector2 mBGPuzzleSize;
    /// <summary>
    /// Index of the last background piece placed in the current pass, with -1 meaning none;
    /// mBGPuzzles only grows, and its pieces are reused by index.
    /// </summary>
    private int mUsingBGPuzzleIndex = -1;
    private IList<OverseasBGPuzzle> mBGPuzzles = new List<OverseasBGPuzzle>();
    /// <summary>
    /// Live place visuals keyed by position, used to find a neighbour for ordering and to release a
    /// visual on removal.
    /// </summary>
    private IDictionary<Pos, PlaceVisual> mPlaceDic = new Dictionary<Pos, PlaceVisual>();
    private IDictionary<PlaceType, PlaceVisual> mPlaceProtoDic = new Dictionary<PlaceType, PlaceVisual>();
    private Layer mBGLayer;
    private IDictionary<Pos, OverseasBGPuzzle> mUsingBGPuzzleDic = new Dictionary<Pos, OverseasBGPuzzle>();
    private IDictionary<int, TravelRouteVisual> mTravelRouteVisualDic = new Dictionary<int, TravelRouteVisual>();
    private IDictionary<int, TravelRouteTagVisual> mTravelRouteTagVisualDic = new Dictionary<int, TravelRouteTagVisual>();
    private IDictionary<PlaceType, FF.Pool.Pool<PlaceVisual>> mPlacePools = new Dictionary<PlaceType, FF.Pool.Pool<PlaceVisual>>();
    private Vector2 mPlaceSize;
    /// <summary>
    /// Centre place the label text was last built for; the text is rebuilt only when the centre
    /// differs from it.
    /// </summary>
    private Pos mLastFloatPos = Pos.Create(-100, -100);
    /// <summary>
    /// True from a scroll callback until CheckMoveStoped finds the scroll at rest.
    /// </summary>
    private bool mMoving;
    private OverseasViewData mViewData;
    /// <summary>
    /// Running label fade-out; cleared on completion or when a new move kills it.
    /// </summary>
    Tweener mPosFloatTW;
    /// <summary>
    /// Last position passed to Focus; a place added there may play the focus effect.
    /// </summary>
    private Pos mFoucsPos;
    #endregion
    #region Binding
    /// <summary>
    /// Runs once before use. A second call would add the handlers again and throw on the duplicate
    /// pool and prototype keys.
    /// </summary>
    public void BindData(OverseasViewData vd)
    {
        mViewData = vd;
        #region Initialize SmallMapPanel
        smallMapPanel.BindActive(vd.IsShowSmallMap);
        smallMapPanel.BindData(this, vd);
        #endregion
        #region Add Observers
        vd.PlaceDic.OnAdded.AddHandler(OnPlaceAdded);
        vd.PlaceDic.OnRemoved.AddHandler(OnPlaceRemoved);
        vd.TravelRouteDic.OnAdded.AddHandler(OnTravelRouteAdded);
        vd.TravelRouteDic.OnRemoved.AddHandler(OnTravelRouteRemoved);
        #endregion
        PlaceType type;
        foreach (var i in Enum.GetValues(typeof(PlaceType)))
        {
            type = (PlaceType)i;
            // Per-iteration copy: type is declared outside the loop, so lambdas capturing it would
            // all see the last enum value.
            var pType = type;
            // The factory reads mPlaceProtoDic when it runs, not when the pool is built; a type
            // without a prototype yields null, which OnPlaceAdded skips.
            FF.Pool.Pool<PlaceVisual> pool = new FF.Pool.CustomPool<PlaceVisual>(0, 40, () =>
            {
                var protoPV = mPlaceProtoDic.Get(pType);
                if (protoPV.IsNull())
                {
                    this.Warn("指定 PlaceVisual 原型不存在! {0}", pType);
                    return null;
                }
                return protoPV.Clone(placePanel.gameObject);
            },
            placeVisual => placeVisual.SetActive(true),
            placeVisual =>
            {
                placeVisual.Hide();
                placeVisual.SetActive(false);
            },
            placeVisual => placeVisual.gameObject.Back());
            pool.Init();
            mPlacePools.Add(type, pool);
        }
        // Label stays invisible until the first move.
        posFloat.alpha = 0f;
        // Prototypes are keyed by PlaceType, so two prototypes of one type would throw in Add.
        foreach (var i in placeVisualProtos)
        {
            mPlaceProtoDic.Add(i.PlaceType, i);
        }
        string strPlaceSize = (string)Local.Ins["OVERSEAS_PLACE_SIZE"];
        mPlaceSize = strPlaceSize.ToVector2();
    content.sizeDelta = new Vector2(OvWidth, OvHeight);
        mCanvas = GameObject.Find("Canvas").GetComponent<Canvas>();
        mCanvasTrans = mCanvas.GetComponent<RectTransform>();
        string bgPuzzleArea = (string)Local.Ins["OVERSEAS_BGPUZZLE_AREA"];
        var bgPuzzleLayerSize = bgPuzzleArea.ToArea();
        // Splits PlaceArea into chunks of the configured size; one background piece covers one
        // chunk.
        mBGLayer = Layer.Create(PlaceArea, bgPuzzleLayerSize.Size, true);
        // Piece size is place size times chunk size, e.g. (100, 50) with 4×4 chunks gives 400×200.
        mBGPuzzleSize = new Vector2
        {
            x = mPlaceSize.x * mBGLayer.ChunkWidth,
            y = mPlaceSize.y * mBGLayer.ChunkHeight
        };
        bgPuzzle.Size = mBGPuzzleSize;
        //之所以干这么复杂 这么无聊的事 是因为前期设计并不打算用chunk去处理背景拼图 但好像用chunk干这事格外方便……==
        vd.OnFocus.OnTrigger.AddHandler((s, p) => {
        Focus(p);
        });
        Focus();
    }
    /// <summary>
    /// Scroll callback; v is not read. Stops any fade so the label shows at full alpha.
    /// </summary>
    public void OnOverseasMoved(Vector2 v)
    {
        UpdateAll();
        mViewData.Moving.Value = mMoving = true;
        if (mPosFloatTW.IsNotNull())
        {
            mPosFloatTW.Kill();
            mPosFloatTW = null;
        }
        posFloat.alpha = 1f;
        var pos = GetViewCenterPlacePos();
        if (pos != mLastFloatPos)
        {
            mLastFloatPos = pos;
            // Nation names of all homelands at the centre place, joined with no separator: names A
            // and B at 12,7 give "AB 12,7", and no names give "12,7".
            var oss = mViewData.GetHomelands(pos).Map(x => x.NationName_C).Reduce(string.Empty, (s1, s2) => s1 + (string)s2);
            if (oss.IsNotBlank())
            {
                posFloatText.text = oss + " " + pos.Col + "," + pos.Row;
            }
            else
            {
                posFloatText.text = pos.Col + "," + pos.Row;
            }
        }
    }
    void Update()
    {
        CheckMoveStoped();
    }
    /// <summary>
    /// Movement counts as stopped only with the left button up and the scroll velocity exactly
    /// zero, so inertia must die out first.
    /// </summary>
    private void CheckMoveStoped()
    {
        if (!mMoving || Input.GetMouseButton(0))
        {
            return;
        }
        if (scrollRect.velocity == Vector2.zero)
        {
            mViewData.Moving.Value = mMoving = false;
            OnMoveStoped();
        }
    }
    private void OnMoveStoped()
    {
        // Clearing mPosFloatTW on completion keeps OnOverseasMoved from killing a finished tween.
        mPosFloatTW = posFloat.DOFade(0f, 0.5f).OnComplete(() => mPosFloatTW = null);
    }
    #endregion
    #region Public Methods
    /// <summary>
    /// Stops inertia and refreshes the rects before measuring. Then sets anchoredPosition to the
    /// local content centre minus the place centre, e.g. 500 and 700 give -200. The area is marked
    /// dirty even if it did not change.
    /// </summary>
    public void Focus(Pos placePos)
    {
        scrollRect.StopMovement();
        UpdateRects();
        Rect rect = GetPlaceRect(placePos);
        Vector2 focusPos = mLocalContentRect.center - rect.center;
        content.anchoredPosition = focusPos;
        UpdateAll();
        mViewData.CurrAreaDirty.Value = true;
        mFoucsPos = placePos;
    }
    public void Focus()
    {
        Focus((Pos)mViewData.SelfPos);
    }
    /// <summary>
    /// ScreenPointToLocalPointInRectangle yields a pivot-relative point; with a centred pivot,
    /// adding half the size measures it from the lower-left corner, e.g. (-50, 20) in a 400×300
    /// panel becomes (150, 170).
    /// </summary>
    public void OnClickBG(PointerEventData data)
    {
        Vector2 pos = data.position;
        Camera camera = data.pressEventCamera;
        Rect rect = bgPanel.rect;
        Vector2 rctPoint;
        RectTransformUtility.ScreenPointToLocalPointInRectangle(bgPanel, pos, camera, out rctPoint);
        rctPoint.x += rect.width / 2f;
        rctPoint.y += rect.height / 2f;
        var placePos = PointToPlacePos(rctPoint);
        AccessEvent(e => e.onCustom.Trigger(this, "OnClickGround", placePos));
    }
    #endregion
    #region Coordinate System Conversions
    /// <summary>
    /// 获得某地的矩形 此矩形以BG为父节点 以(0,0)为v00
    /// 为了方便计算 在传入地图左下角顶点位置之前请自行减去 content.pivot * mContentRect.size
    /// get palce's rect. this Rect's parent is the BG panel ,v00 is (0,0) 
    /// place the bottom left corner into this method before subtract the content.pivot * mContentRect.size
    /// </summary>
    public Rect GetPlaceRect(Pos pos)
    {
        var area = PlaceArea;
        // pos must lie in PlaceArea, because the local position's Value is read without a check.
        pos = area.GetLocalPos(pos).Value;
        int x = pos.Col;
        // Rows count downward but y grows upward: with Height 10 and place size (100, 50), col 3
        // row 0 gives Rect(300, 450, 100, 50).
        int y = PlaceArea.Height - pos.Row - 1;
        float xx = x * mPlaceSize.x;
        float yy = y * mPlaceSize.y;
        return new Rect(xx, yy, mPlaceSize.x, mPlaceSize.y);
    }
    public Pos PointToPlacePos(Vector2 point)
    {
        // The y flip maps the top-left corner, normalised (0, 1), to (0, 0): the first column and
        // row.
        Vector2 nPoint = mLocalContentRect.PointToNormalized(point);
        return PlaceArea.NormalizedToPos(nPoint.x, 1f - nPoint.y);
    }
    public Pos GetViewCenterPlacePos()
    {
        return PointToPlacePos(mLocalViewPortRect.center);
    }
    #endregion
    #region Private Methods
    /// <summary>
    /// Order matters: UpdateRects refreshes the rects that later steps read, and UpdateViewData
    /// sets CurrArea before UpdateDirectionIndicator checks it.
    /// </summary>
    void UpdateAll()
    {
        UpdateRects();
        UpdateBGPuzzles();
        UpdateViewData();
        UpdateDirectionIndicator();
    }
    private void UpdateDirectionIndicator()
    {
        var ca = mViewData.CurrArea.Value;
        var selfPos = mViewData.SelfPos.Value;
        // The arrow shows only while the own position is outside the visible area.
        if (ca.Contains(selfPos))
        {
            directionIndicator.SetActive(false);
        }
        else
        {
            #region 指示箭头
            directionIndicator.SetActive(true);
            // Half the indicator panel size; the arrow sits on this rectangle's border around its
            // centre.
            Vector2 indicatorSize = directionIndicatorPanel.rect.size / 2;
            Vector2 viewCenter = mLocalViewPortRect.center;
            Vector2 selfPosCenter = GetPlaceRect(selfPos).center;
            float a = VisualUtils.Angle2D(viewCenter, selfPosCenter);
            directionIndicator.Angle2DTo(a);
            // Shifted into [0, 360) for the sector tests; the arrow was already rotated using the
            // raw angle.
            if (a < 0f)
            {
                a += 360f;
            }
            Vector2 finalPos;
            Vector2 dir = (selfPosCenter - viewCenter).normalized;
            // sa is the corner angle, which splits the border into right, top, left and bottom
            // sectors; with sa 30, a = 10 hits the right edge and a = 100 the top.
            var sa = VisualUtils.Angle2D(Vector2.zero, indicatorSize);
            if (a > 360f - sa || a <= sa)
            {
                // Scales dir until its x reaches the half width, landing on a vertical edge; the y
                // branches do the same for the horizontal edges.
                finalPos = dir * indicatorSize.x / Mathf.Abs(dir.x);
            }
            else if (a > sa && a <= 180f - sa)
            {
                finalPos = dir * indicatorSize.y / Mathf.Abs(dir.y);
            }
            else if (a > 180f - sa && a <= 180f + sa)
            {
                finalPos = dir * indicatorSize.x / Mathf.Abs(dir.x);
            }
            else if (a > 180f + sa && a <= 360f - sa)
            {
                finalPos = dir * indicatorSize.y / Mathf.Abs(dir.y);
            }
            else
            {
                finalPos = dir;
            }
            directionIndicator.anchoredPosition = finalPos;
            // When pointing left, the rotated text would read upside down, so it is mirrored on
            // both axes.
            if (a > 90f && a <= 270f)
            {
                directionIndicatorText.GetRectTrans().localScale = new Vector3(-1f, -1f, 1f);
            }
            else
            {
                directionIndicatorText.GetRectTrans().localScale = new Vector3(1f, 1f, 1f);
            }
            var viewPos = GetViewCenterPlacePos();
            // Distance in place units between the view centre and the own position, rounded, e.g.
            // (0,0) to (3,4) shows 5.
            var dis = Vector2.Distance(
                new Vector2(viewPos.Col, viewPos.Row), 
                new Vector2(selfPos.Col, selfPos.Row));
            directionIndicatorText.text = string.Empty + Mathf.RoundToInt(dis) + "公里";
            #endregion
        }
    }
    void UpdateViewData()
    {
        // Vertices 01 and 10 of the viewport, converted to places, bound the visible area;
        // CurrArea, the dirty flag and FocusPos are written only when it changes.
        Vector2 vMin = mLocalViewPortRect.GetVertex01();
        Vector2 vMax = mLocalViewPortRect.GetVertex10();
        #region 视野区域大小
        Pos pMin = PointToPlacePos(vMin);
        Pos pMax = PointToPlacePos(vMax);
        var ca = mViewData.CurrArea.Value;
        var currArea = Area.Create(pMin, pMax);
        if (ca != currArea)
        {
            mViewData.CurrArea.Value = currArea;
            mViewData.CurrAreaDirty.Value = true;
            Vector2 focusP = mLocalViewPortRect.center;
            mViewData.FocusPos.Value = PointToPlacePos(focusP);
        }
        #endregion
    }
    private void UpdateRects()
    {
        Bounds bounds00 = viewPort.GetBounds(mCanvasTrans);
        mContentRect = content.rect.Offset(content.anchoredPosition);
        mViewPortRect = bounds00.To2DRect();
        mLocalContentRect = mContentRect.Move(Vector2.zero);
        mLocalViewPortRect = mViewPortRect.Offset(-mContentRect.position);
        mLocalDetectorRect = new Rect(mLocalViewPortRect);
        // Growing the width and height keeps the lower-left corner, so the centre is reset to
        // split the extra 20 evenly; clipping uses Value, which needs an overlap.
        mLocalDetectorRect.width += DETECTOR_OVER_SIZE;
        mLocalDetectorRect.height += DETECTOR_OVER_SIZE;
        mLocalDetectorRect.center = mLocalViewPortRect.center;
        mLocalDetectorRect = mLocalDetectorRect.GetOverlaps(mLocalContentRect).Value;
    }
    private void UpdateBGPuzzles()
    {
        var vMin = mLocalDetectorRect.GetVertex01();
        var vMax = mLocalDetectorRect.GetVertex10();
        var pMin = PointToPlacePos(vMin);
        var pMax = PointToPlacePos(vMax);
        var area = Area.Create(pMin, pMax);
        // Pieces are reassigned from scratch each pass; many places share a chunk, and
        // ApplyBGPuzzle skips chunks already placed.
        ResetBGPuzzles();
        foreach (var i in area)
        {
            Pos chunk = mBGLayer.GetChunkPos(i).Value;
            ApplyBGPuzzle(chunk);
        }
    }
    private void ResetBGPuzzles()
    {
        mUsingBGPuzzleIndex = -1;
        mUsingBGPuzzleDic.Clear();
    }
    private void ApplyBGPuzzle(Pos pos)
    {
        if (mUsingBGPuzzleDic.ContainsKey(pos))
        {
            return;
        }
        mUsingBGPuzzleIndex++;
        
        OverseasBGPuzzle bgPuzzle;
        // Reuses the next piece by index and clones a new one only when this pass needs more than
        // exist.
        if (mBGPuzzles.Count <= mUsingBGPuzzleIndex)
        {
            bgPuzzle = this.bgPuzzle.Clone(bgPanel.gameObject);
            bgPuzzle.SetActive(true);
            mBGPuzzles.Add(bgPuzzle);
        }
        else
        {
            bgPuzzle = mBGPuzzles[mUsingBGPuzzleIndex];
        }
        var rect = GetPlaceRect(pos);
        bgPuzzle.SetPosition(rect.GetVertex01()); 
        mUsingBGPuzzleDic.Add(pos, bgPuzzle);
    }
    private void OnPlaceAdded(ObsDictionary<Pos, PlaceViewData> source, Pos key, PlaceViewData value)
    {
        FF.Pool.Pool<PlaceVisual> pool = mPlacePools.Get(value.Type);
        PlaceVisual pv = pool.Get();
        if (pv.IsNull())
        {
            return;
        }
        var rect = GetPlaceRect(key);
        pv.SetRect(rect);
        pv.BindData(value);
        // Dictionary Add throws if the key already has a visual, so a key must be removed before
        // it is added again.
        mPlaceDic.Add(key, pv);
        // The visual takes the hierarchy index of the neighbour at key.Add(0, 1), if there is one.
        var downPV = mPlaceDic.Get(key.Add(0, 1));
        if (downPV.IsNotNull())
        {
            pv.ToIndex(downPV.GetIndex());
        }
        // The focus effect plays only while the flag is set and this is the focused place; its
        // callback clears the flag so it plays once.
        if ((bool)mViewData.ShowFocusEff && key == mFoucsPos)
        {
            pv.Show(true, showed => { if (showed) mViewData.ShowFocusEff.Value = false; });
        }
        else
        {
            pv.Show(false, null);
        }
    }
    private void OnPlaceRemoved(ObsDictionary<Pos, PlaceViewData> source, Pos key, PlaceViewData value)
    {
        PlaceVisual pv;
        if (mPlaceDic.TryGetValue(key, out pv))
        {
            mPlaceDic.Remove(key);
            // The visual goes back to the pool of the removed data's type.
            var pool = mPlacePools.Get(value.Type);
            pool.Back(pv);
        }
    }
    private void OnTravelRouteAdded(ObsDictionary<int, TravelRouteViewData> source, int key, TravelRouteViewData value)
    {
        // Without a route prototype nothing is created, not even the tag; a missing tag prototype
        // skips only the tag.
        if (!travelRouteProto)
        {
            this.Warn("TravelRouteVisual 原型不存在!");
            return;
        }
        else
        {
            var v = travelRouteProto.Clone().AddGOTo(travelRoutePanel.gameObject);
            v.BindData(value, this);
            mTravelRouteVisualDic.Add(key, v);
        }
        if (!travelRouteTagProto)
        {
            this.Warn("TravelRouteTagVisual 原型不存在!");
        }
        else
        {
            var v = travelRouteTagProto.Clone().AddGOTo(travelRouteTagPanel.gameObject);
            v.BindData(value, this);
            mTravelRouteTagVisualDic.Add(key, v);
        }
    }

    private void OnTravelRouteRemoved(ObsDictionary<int, TravelRouteViewData> source, int key, TravelRouteViewData value)
    {
        // Route and tag are released independently, since either may be absent.
        TravelRouteVisual trv = mTravelRouteVisualDic.Get(key);
        if (trv.IsNotNull())
        {
            mTravelRouteVisualDic.Remove(key);
            trv.gameObject.Back();
        }
        TravelRouteTagVisual trtv = mTravelRouteTagVisualDic.Get(key);
        if (trtv.IsNotNull())
        {
            mTravelRouteTagVisualDic.Remove(key);
            trtv.gameObject.Back();
        }
    }
    #endregion
    #region MonoBehaviour Methods
    protected override void OnEnable()
    {
        base.OnEnable();
        // mViewData stays null until BindData, so enabling before binding skips the refresh.
        if (mViewData.IsNotNull())
        {
            UpdateAll();
        }
    }
    void OnDestroy()
    {
    }
    #endregion
}
