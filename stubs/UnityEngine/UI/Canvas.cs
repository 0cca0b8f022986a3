// Stand-in for Unity's Canvas, CanvasGroup, RenderMode, RectTransformUtility (UnityEngine) and CanvasScaler,
// GraphicRaycaster (UnityEngine.UI): called members only. They keep their settings; nothing is drawn or hit-tested.
using System;
using UnityEngine.EventSystems;

namespace UnityEngine
{
    public enum RenderMode
    {
        ScreenSpaceOverlay = 0,
        ScreenSpaceCamera = 1,
        WorldSpace = 2
    }

    [RequireComponent(typeof(RectTransform))]
    public sealed class Canvas : Behaviour
    {
        public RenderMode renderMode { get; set; }
        public bool overrideSorting { get; set; }
        public int sortingOrder { get; set; }
        public int sortingLayerID { get; set; }
        public string sortingLayerName { get; set; }
        public bool pixelPerfect { get; set; }
        public Camera worldCamera { get; set; }
        public float planeDistance { get; set; }
        public float referencePixelsPerUnit { get; set; }
        public bool overridePixelPerfect { get; set; }
        public int targetDisplay { get; set; }

        public Canvas()
        {
            planeDistance = 100f;
            referencePixelsPerUnit = 100f;
            sortingLayerName = "Default";
        }

        public float scaleFactor
        {
            get
            {
                UI.CanvasScaler s = GetComponent<UI.CanvasScaler>();
                return s == null ? 1f : s.CurrentScale;
            }
            // The value is ignored; the factor always comes from a CanvasScaler on the same
            // object, or 1 without one, whereas Unity stores a scale factor set here.
            set { }
        }

        public bool isRootCanvas
        {
            get
            {
                Transform p = transform.parent;
                return p == null || p.GetComponentInParent<Canvas>() == null;
            }
        }

        public Canvas rootCanvas
        {
            get
            {
                Canvas root = this;
                for (Transform t = transform.parent; t != null; t = t.parent)
                {
                    Canvas c = t.gameObject.FindComponent(typeof(Canvas)) as Canvas;
                    if (c != null)
                    {
                        root = c;
                    }
                }
                return root;
            }
        }

        public Rect pixelRect
        {
            // Always the full screen, whatever the render mode or camera, unlike Unity, where a
            // camera canvas takes the camera's pixel rect.
            get { return new Rect(0f, 0f, Screen.width, Screen.height); }
        }

        /// <summary>
        /// Does nothing, since no layout or drawing is pending here.
        /// </summary>
        public static void ForceUpdateCanvases()
        {
        }
    }

    public sealed class CanvasGroup : Behaviour
    {
        private float mAlpha = 1f;

        public CanvasGroup()
        {
            interactable = true;
            blocksRaycasts = true;
        }

        public float alpha
        {
            get { return mAlpha; }
            set { mAlpha = Mathf.Clamp01(value); }
        }

        public bool interactable { get; set; }
        public bool blocksRaycasts { get; set; }
        public bool ignoreParentGroups { get; set; }
    }

    // Screen points are taken as world points of the overlay canvas (the UI root sits at the origin, unscaled).
    public static class RectTransformUtility
    {
        public static bool ScreenPointToLocalPointInRectangle(RectTransform rect, Vector2 screenPoint, Camera cam, out Vector2 localPoint)
        {
            // cam is ignored and the result is always true; Unity projects through cam for camera
            // and world-space canvases and returns false when the ray misses the rectangle's
            // plane.
            Vector3 p = rect.InverseTransformPoint(new Vector3(screenPoint.x, screenPoint.y, 0f));
            localPoint = new Vector2(p.x, p.y);
            return true;
        }

        public static bool ScreenPointToWorldPointInRectangle(RectTransform rect, Vector2 screenPoint, Camera cam, out Vector3 worldPoint)
        {
            worldPoint = new Vector3(screenPoint.x, screenPoint.y, rect.position.z);
            return true;
        }

        public static bool RectangleContainsScreenPoint(RectTransform rect, Vector2 screenPoint)
        {
            return RectangleContainsScreenPoint(rect, screenPoint, null);
        }

        public static bool RectangleContainsScreenPoint(RectTransform rect, Vector2 screenPoint, Camera cam)
        {
            Vector2 local;
            ScreenPointToLocalPointInRectangle(rect, screenPoint, cam, out local);
            return rect.rect.Contains(local);
        }

        public static Vector2 WorldToScreenPoint(Camera cam, Vector3 worldPoint)
        {
            // cam is ignored and the point's x and y are returned, unlike Unity, which projects
            // through a non-null camera.
            return new Vector2(worldPoint.x, worldPoint.y);
        }

        public static Bounds CalculateRelativeRectTransformBounds(Transform root, Transform child)
        {
            RectTransform rt = child as RectTransform;
            if (rt == null)
            {
                return new Bounds(Vector3.zero, Vector3.zero);
            }
            Vector3[] corners = new Vector3[4];
            rt.GetWorldCorners(corners);
            Bounds b = new Bounds(root.InverseTransformPoint(corners[0]), Vector3.zero);
            for (int i = 1; i < 4; i++)
            {
                b.Encapsulate(root.InverseTransformPoint(corners[i]));
            }
            return b;
        }

        public static Bounds CalculateRelativeRectTransformBounds(Transform trans)
        {
            return CalculateRelativeRectTransformBounds(trans, trans);
        }
    }
}

namespace UnityEngine.UI
{
    [RequireComponent(typeof(Canvas))]
    public class CanvasScaler : UIBehaviour
    {
        public enum ScaleMode
        {
            ConstantPixelSize = 0,
            ScaleWithScreenSize = 1,
            ConstantPhysicalSize = 2
        }

        public enum ScreenMatchMode
        {
            MatchWidthOrHeight = 0,
            Expand = 1,
            Shrink = 2
        }

        public enum Unit
        {
            Centimeters = 0,
            Millimeters = 1,
            Inches = 2,
            Points = 3,
            Picas = 4
        }

        [SerializeField]
        private ScaleMode m_UiScaleMode = ScaleMode.ConstantPixelSize;
        [SerializeField]
        private float m_ScaleFactor = 1f;
        [SerializeField]
        private Vector2 m_ReferenceResolution = new Vector2(800f, 600f);
        [SerializeField]
        private ScreenMatchMode m_ScreenMatchMode = ScreenMatchMode.MatchWidthOrHeight;
        [SerializeField]
        private float m_MatchWidthOrHeight;
        [SerializeField]
        private float m_ReferencePixelsPerUnit = 100f;

        public ScaleMode uiScaleMode { get { return m_UiScaleMode; } set { m_UiScaleMode = value; } }
        public float scaleFactor { get { return m_ScaleFactor; } set { m_ScaleFactor = Mathf.Max(0.01f, value); } }
        public Vector2 referenceResolution { get { return m_ReferenceResolution; } set { m_ReferenceResolution = value; } }
        public ScreenMatchMode screenMatchMode { get { return m_ScreenMatchMode; } set { m_ScreenMatchMode = value; } }
        public float matchWidthOrHeight { get { return m_MatchWidthOrHeight; } set { m_MatchWidthOrHeight = value; } }
        public float referencePixelsPerUnit { get { return m_ReferencePixelsPerUnit; } set { m_ReferencePixelsPerUnit = value; } }
        public Unit physicalUnit { get; set; }
        public float fallbackScreenDPI { get; set; }
        public float defaultSpriteDPI { get; set; }
        public float dynamicPixelsPerUnit { get; set; }

        // The scale the canvas gets from these settings and the screen size.
        internal float CurrentScale
        {
            get
            {
                // ConstantPhysicalSize also takes this path and returns the plain scale factor,
                // with no screen DPI calculation as in Unity.
                if (m_UiScaleMode != ScaleMode.ScaleWithScreenSize || m_ReferenceResolution.x <= 0f || m_ReferenceResolution.y <= 0f)
                {
                    return m_ScaleFactor;
                }
                float lw = Mathf.Log(Screen.width / m_ReferenceResolution.x, 2f);
                float lh = Mathf.Log(Screen.height / m_ReferenceResolution.y, 2f);
                switch (m_ScreenMatchMode)
                {
                    case ScreenMatchMode.Expand:
                        return Math.Min(Screen.width / m_ReferenceResolution.x, Screen.height / m_ReferenceResolution.y);
                    case ScreenMatchMode.Shrink:
                        return Math.Max(Screen.width / m_ReferenceResolution.x, Screen.height / m_ReferenceResolution.y);
                    default:
                        return Mathf.Pow(2f, Mathf.Lerp(lw, lh, m_MatchWidthOrHeight));
                }
            }
        }

        /// <summary>
        /// Empty, unlike Unity, where this pushes the scale to the canvas; Canvas.scaleFactor reads
        /// CurrentScale on demand instead.
        /// </summary>
        protected virtual void Handle()
        {
        }
    }

    [RequireComponent(typeof(Canvas))]
    public class GraphicRaycaster : BaseRaycaster
    {
        public enum BlockingObjects
        {
            None = 0,
            TwoD = 1,
            ThreeD = 2,
            All = 3
        }

        public bool ignoreReversedGraphics { get; set; }
        public BlockingObjects blockingObjects { get; set; }

        public override Camera eventCamera
        {
            get
            {
                Canvas c = GetComponent<Canvas>();
                return c == null || c.renderMode == RenderMode.ScreenSpaceOverlay ? null : c.worldCamera;
            }
        }
    }
}
