// Stand-in for Unity's UI graphics (Graphic, MaskableGraphic, Text, Image, RawImage, VertexHelper) and the text enums,
// UIVertex, CanvasRenderer, TextGenerator: called members only. They keep their state; nothing is drawn. A graphic's mesh is
// made when its canvas is rebuilt for the Player's tap (Rebuild(PreRender)): a text's holds one quad a character, laid
// out plainly from its rect's top left (TextGenerator.characters), so that what the game finds under a tap is there.
using System;
using System.Collections.Generic;
using UnityEngine.EventSystems;
using UnityEngine.Events;

namespace UnityEngine
{
    /// <summary>
    /// Graphics keep their settings and colors, and a Text lays itself out through TextGenerator.
    /// cachedTextGenerator fills the generator from the rect's size and pivot, and OnPopulateMesh
    /// turns each character cell into a four-vertex quad in a VertexHelper, which
    /// Rebuild(PreRender) creates and then drops.
    /// </summary>
    public enum TextAnchor
    {
        UpperLeft = 0,
        UpperCenter = 1,
        UpperRight = 2,
        MiddleLeft = 3,
        MiddleCenter = 4,
        MiddleRight = 5,
        LowerLeft = 6,
        LowerCenter = 7,
        LowerRight = 8
    }

    public enum FontStyle
    {
        Normal = 0,
        Bold = 1,
        Italic = 2,
        BoldAndItalic = 3
    }

    public enum HorizontalWrapMode
    {
        Wrap = 0,
        Overflow = 1
    }

    public enum VerticalWrapMode
    {
        Truncate = 0,
        Overflow = 1
    }

    public struct UIVertex
    {
        public Vector3 position;
        public Vector3 normal;
        public Vector4 tangent;
        public Color32 color;
        public Vector2 uv0;
        public Vector2 uv1;
        public Vector2 uv2;
        public Vector2 uv3;

        public static UIVertex simpleVert
        {
            get
            {
                UIVertex v = new UIVertex();
                v.normal = Vector3.back;
                v.tangent = new Vector4(1f, 0f, 0f, -1f);
                v.color = new Color32(255, 255, 255, 255);
                return v;
            }
        }
    }

    public struct UICharInfo
    {
        public Vector2 cursorPos;
        public float charWidth;
    }

    public sealed class CanvasRenderer : Component
    {
        private Color mColor = Color.white;
        private float mAlpha = 1f;

        public bool cull { get; set; }

        public void SetColor(Color color) { mColor = color; }
        public Color GetColor() { return mColor; }
        public void SetAlpha(float alpha) { mAlpha = alpha; }
        public float GetAlpha() { return mAlpha; }
        /// <summary>
        /// Clear does nothing here, and cull is only stored, so neither affects drawing.
        /// </summary>
        public void Clear() { }
    }

    public struct TextGenerationSettings
    {
        public Font font;
        public Color color;
        public int fontSize;
        public float lineSpacing;
        public bool richText;
        public float scaleFactor;
        public FontStyle fontStyle;
        public TextAnchor textAnchor;
        public bool alignByGeometry;
        public bool resizeTextForBestFit;
        public int resizeTextMinSize;
        public int resizeTextMaxSize;
        public bool updateBounds;
        public VerticalWrapMode verticalOverflow;
        public HorizontalWrapMode horizontalOverflow;
        public Vector2 generationExtents;
        public Vector2 pivot;
        public bool generateOutOfBounds;
    }

    // Measures text plainly: a wide (CJK) character is fontSize wide, another half of it; lines are fontSize * lineSpacing high.
    public sealed class TextGenerator
    {
        private int mLineCount;
        private int mCharacterCount;

        public int lineCount { get { return mLineCount; } }
        public int characterCount { get { return mCharacterCount; } }
        public int characterCountVisible { get { return mCharacterCount; } }
        public int vertexCount { get { return mCharacters.Count * 4; } }

        private readonly List<UICharInfo> mCharacters = new List<UICharInfo>();

        // Each character's top left (in the rect's space, from its top left corner) and width, lines one under another.
        public IList<UICharInfo> characters { get { return mCharacters; } }

        internal static float Width(string text, int fontSize)
        {
            float max = 0f;
            float w = 0f;
            foreach (char c in text ?? "")
            {
                if (c == '\n')
                {
                    max = Math.Max(max, w);
                    w = 0f;
                    continue;
                }
                w += c > 0x2E7F ? fontSize : fontSize * 0.5f;
            }
            return Math.Max(max, w);
        }

        internal static int Lines(string text)
        {
            if (string.IsNullOrEmpty(text))
            {
                return 0;
            }
            return text.Split('\n').Length;
        }

        public float GetPreferredWidth(string str, TextGenerationSettings settings)
        {
            return Width(str, settings.fontSize);
        }

        public float GetPreferredHeight(string str, TextGenerationSettings settings)
        {
            return Lines(str) * settings.fontSize * (settings.lineSpacing <= 0f ? 1f : settings.lineSpacing);
        }

        /// <summary>
        /// Unlike Unity, this does not read alignment, wrapping, overflow, font, style, rich text
        /// or best fit. Text starts at the rect's top left and runs on until a newline; for
        /// example, extents of 160 by 30 with pivot (0.5, 0.5) put the first cell at (-80, 15).
        /// </summary>
        public bool Populate(string str, TextGenerationSettings settings)
        {
            mLineCount = Lines(str);
            mCharacterCount = str == null ? 0 : str.Length;
            mCharacters.Clear();
            float left = -settings.generationExtents.x * settings.pivot.x;
            Vector2 cursor = new Vector2(left, settings.generationExtents.y * (1f - settings.pivot.y));
            foreach (char c in str ?? "")
            {
                UICharInfo info = new UICharInfo();
                info.cursorPos = cursor;
                info.charWidth = c == '\n' ? 0f : Width(c.ToString(), settings.fontSize);
                mCharacters.Add(info);
                cursor.x += info.charWidth;
                if (c == '\n')
                {
                    cursor = new Vector2(left, cursor.y - settings.fontSize * (settings.lineSpacing <= 0f ? 1f : settings.lineSpacing));
                }
            }
            return true;
        }

        public void Invalidate()
        {
        }
    }
}

namespace UnityEngine.UI
{
    public class VertexHelper : IDisposable
    {
        private readonly List<UIVertex> mVerts = new List<UIVertex>();
        private readonly List<int> mIndices = new List<int>();

        public int currentVertCount { get { return mVerts.Count; } }
        public int currentIndexCount { get { return mIndices.Count; } }

        public void Clear()
        {
            mVerts.Clear();
            mIndices.Clear();
        }

        public void PopulateUIVertex(ref UIVertex vertex, int i)
        {
            vertex = mVerts[i];
        }

        public void SetUIVertex(UIVertex vertex, int i)
        {
            mVerts[i] = vertex;
        }

        public void AddVert(Vector3 position, Color32 color, Vector2 uv0)
        {
            UIVertex v = UIVertex.simpleVert;
            v.position = position;
            v.color = color;
            v.uv0 = uv0;
            mVerts.Add(v);
        }

        public void AddVert(UIVertex v)
        {
            mVerts.Add(v);
        }

        public void AddTriangle(int idx0, int idx1, int idx2)
        {
            mIndices.Add(idx0);
            mIndices.Add(idx1);
            mIndices.Add(idx2);
        }

        public void AddUIVertexQuad(UIVertex[] verts)
        {
            int start = mVerts.Count;
            foreach (UIVertex v in verts)
            {
                mVerts.Add(v);
            }
            AddTriangle(start, start + 1, start + 2);
            AddTriangle(start + 2, start + 3, start);
        }

        public void GetUIVertexStream(List<UIVertex> stream)
        {
            stream.Clear();
            foreach (int i in mIndices)
            {
                stream.Add(mVerts[i]);
            }
        }

        public void AddUIVertexTriangleStream(List<UIVertex> verts)
        {
            foreach (UIVertex v in verts)
            {
                mIndices.Add(mVerts.Count);
                mVerts.Add(v);
            }
        }

        public void Dispose()
        {
        }
    }

    [DisallowMultipleComponent]
    [RequireComponent(typeof(CanvasRenderer))]
    public abstract class Graphic : UIBehaviour
    {
        [SerializeField]
        private Color m_Color = Color.white;
        [SerializeField]
        private bool m_RaycastTarget = true;

        public virtual Color color
        {
            get { return m_Color; }
            set
            {
                if (m_Color != value)
                {
                    m_Color = value;
                    SetVerticesDirty();
                }
            }
        }

        public virtual bool raycastTarget
        {
            get { return m_RaycastTarget; }
            set { m_RaycastTarget = value; }
        }

        public RectTransform rectTransform
        {
            get { return (RectTransform)transform; }
        }

        public Canvas canvas
        {
            get { return GetComponentInParent<Canvas>(); }
        }

        public CanvasRenderer canvasRenderer
        {
            get { return GetComponent<CanvasRenderer>(); }
        }

        public virtual Texture mainTexture
        {
            get { return null; }
        }

        /// <summary>
        /// Always 0, whereas Unity gives the renderer's absolute depth, so every graphic reports
        /// the same depth.
        /// </summary>
        public int depth
        {
            get { return 0; }
        }

        protected override void OnEnable()
        {
            base.OnEnable();
            SetAllDirty();
        }

        public virtual void SetAllDirty()
        {
            SetLayoutDirty();
            SetVerticesDirty();
            SetMaterialDirty();
        }

        public virtual void SetLayoutDirty()
        {
        }

        /// <summary>
        /// The dirty calls do nothing here, whereas Unity queues the graphic for a canvas rebuild,
        /// so nothing is rebuilt until Rebuild is called.
        /// </summary>
        public virtual void SetVerticesDirty()
        {
        }

        public virtual void SetMaterialDirty()
        {
        }

        public virtual void SetNativeSize()
        {
        }

        /// <summary>
        /// Unlike Unity, the mesh is made on every PreRender call whether dirty or not,
        /// IMeshModifier components such as Shadow are not applied, and the VertexHelper is then
        /// dropped.
        /// </summary>
        public virtual void Rebuild(CanvasUpdate update)
        {
            if (update == CanvasUpdate.PreRender)
            {
                OnPopulateMesh(new VertexHelper());
            }
        }

        public virtual void LayoutComplete()
        {
        }

        public virtual void GraphicUpdateComplete()
        {
        }

        protected virtual void UpdateGeometry()
        {
        }

        protected virtual void UpdateMaterial()
        {
        }

        protected virtual void OnPopulateMesh(VertexHelper vh)
        {
            vh.Clear();
        }

        /// <summary>
        /// The point and camera are ignored, and no raycast filter or mask on this object or its
        /// parents is consulted, unlike Unity.
        /// </summary>
        public virtual bool Raycast(Vector2 sp, Camera eventCamera)
        {
            return isActiveAndEnabled && m_RaycastTarget;
        }

        /// <summary>
        /// Returns the point unchanged, whereas Unity snaps it to pixels on a pixel-perfect canvas.
        /// </summary>
        public Vector2 PixelAdjustPoint(Vector2 point)
        {
            return point;
        }

        public Rect GetPixelAdjustedRect()
        {
            return rectTransform.rect;
        }

        /// <summary>
        /// Sets the color at once and ignores duration, ignoreTimeScale and useAlpha, whereas Unity
        /// tweens over time and keeps the alpha when useAlpha is false.
        /// </summary>
        public virtual void CrossFadeColor(Color targetColor, float duration, bool ignoreTimeScale, bool useAlpha)
        {
            CanvasRenderer cr = canvasRenderer;
            if (cr != null)
            {
                cr.SetColor(targetColor);
            }
        }

        /// <summary>
        /// Also applied at once, with no tween.
        /// </summary>
        public virtual void CrossFadeAlpha(float alpha, float duration, bool ignoreTimeScale)
        {
            CanvasRenderer cr = canvasRenderer;
            if (cr != null)
            {
                cr.SetAlpha(alpha);
            }
        }
    }

    public enum CanvasUpdate
    {
        Prelayout = 0,
        Layout = 1,
        PostLayout = 2,
        PreRender = 3,
        LatePreRender = 4,
        MaxUpdateValue = 5
    }

    public abstract class MaskableGraphic : Graphic
    {
        [Serializable]
        public class CullStateChangedEvent : UnityEvent<bool>
        {
        }

        [SerializeField]
        private bool m_Maskable = true;
        [SerializeField]
        private CullStateChangedEvent m_OnCullStateChanged = new CullStateChangedEvent();

        public bool maskable
        {
            get { return m_Maskable; }
            set { m_Maskable = value; }
        }

        public CullStateChangedEvent onCullStateChanged
        {
            get { return m_OnCullStateChanged; }
            set { m_OnCullStateChanged = value; }
        }

        /// <summary>
        /// The masking, clipping and culling calls do nothing, whereas Unity updates stencil and
        /// clip state, so masks hide nothing here.
        /// </summary>
        public virtual void RecalculateMasking()
        {
        }

        public virtual void RecalculateClipping()
        {
        }

        public virtual void SetClipRect(Rect clipRect, bool validRect)
        {
        }

        public virtual void Cull(Rect clipRect, bool validRect)
        {
        }
    }

    public class Text : MaskableGraphic, ILayoutElement
    {
        [SerializeField]
        protected string m_Text = "";
        [SerializeField]
        private Font m_Font;
        [SerializeField]
        private int m_FontSize = 14;
        [SerializeField]
        private FontStyle m_FontStyle = FontStyle.Normal;
        [SerializeField]
        private TextAnchor m_Alignment = TextAnchor.UpperLeft;
        [SerializeField]
        private bool m_RichText = true;
        [SerializeField]
        private float m_LineSpacing = 1f;
        [SerializeField]
        private bool m_BestFit;
        [SerializeField]
        private int m_MinSize = 10;
        [SerializeField]
        private int m_MaxSize = 40;
        [SerializeField]
        private bool m_AlignByGeometry;
        [SerializeField]
        private HorizontalWrapMode m_HorizontalOverflow = HorizontalWrapMode.Wrap;
        [SerializeField]
        private VerticalWrapMode m_VerticalOverflow = VerticalWrapMode.Truncate;

        private TextGenerator mGenerator;
        private TextGenerator mLayoutGenerator;

        public virtual string text
        {
            get { return m_Text; }
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    if (string.IsNullOrEmpty(m_Text))
                    {
                        return;
                    }
                    m_Text = "";
                    SetVerticesDirty();
                }
                else if (m_Text != value)
                {
                    m_Text = value;
                    SetVerticesDirty();
                    SetLayoutDirty();
                }
            }
        }

        public Font font
        {
            get { return m_Font; }
            set
            {
                m_Font = value;
                SetAllDirty();
            }
        }

        public int fontSize
        {
            get { return m_FontSize; }
            set { m_FontSize = value; SetVerticesDirty(); SetLayoutDirty(); }
        }

        public FontStyle fontStyle
        {
            get { return m_FontStyle; }
            set { m_FontStyle = value; SetVerticesDirty(); SetLayoutDirty(); }
        }

        public TextAnchor alignment
        {
            get { return m_Alignment; }
            set { m_Alignment = value; SetVerticesDirty(); }
        }

        public bool supportRichText
        {
            get { return m_RichText; }
            set { m_RichText = value; SetVerticesDirty(); }
        }

        public float lineSpacing
        {
            get { return m_LineSpacing; }
            set { m_LineSpacing = value; SetVerticesDirty(); SetLayoutDirty(); }
        }

        public bool resizeTextForBestFit
        {
            get { return m_BestFit; }
            set { m_BestFit = value; SetVerticesDirty(); }
        }

        public int resizeTextMinSize
        {
            get { return m_MinSize; }
            set { m_MinSize = value; }
        }

        public int resizeTextMaxSize
        {
            get { return m_MaxSize; }
            set { m_MaxSize = value; }
        }

        public bool alignByGeometry
        {
            get { return m_AlignByGeometry; }
            set { m_AlignByGeometry = value; }
        }

        public HorizontalWrapMode horizontalOverflow
        {
            get { return m_HorizontalOverflow; }
            set { m_HorizontalOverflow = value; SetVerticesDirty(); }
        }

        public VerticalWrapMode verticalOverflow
        {
            get { return m_VerticalOverflow; }
            set { m_VerticalOverflow = value; SetVerticesDirty(); }
        }

        public float pixelsPerUnit
        {
            get { return 1f; }
        }

        /// <summary>
        /// Always null, whereas Unity gives the font's texture when there is one.
        /// </summary>
        public override Texture mainTexture
        {
            get { return null; }
        }

        /// <summary>
        /// Unlike Unity, whose getter only creates the cache, each read repopulates the generator
        /// from the current text and rect, so its characters match them.
        /// </summary>
        public TextGenerator cachedTextGenerator
        {
            get
            {
                if (mGenerator == null)
                {
                    mGenerator = new TextGenerator();
                }
                mGenerator.Populate(m_Text, GetGenerationSettings(rectTransform.rect.size));
                return mGenerator;
            }
        }

        // One quad a character of the text shown, over its cell (TextGenerator.characters), as Unity's text mesh has
        // four vertices a character.
        protected override void OnPopulateMesh(VertexHelper vh)
        {
            vh.Clear();
            foreach (UICharInfo c in cachedTextGenerator.characters)
            {
                Vector2 p = c.cursorPos;
                vh.AddVert(new Vector3(p.x, p.y), color, Vector2.zero);
                vh.AddVert(new Vector3(p.x + c.charWidth, p.y), color, Vector2.zero);
                vh.AddVert(new Vector3(p.x + c.charWidth, p.y - m_FontSize), color, Vector2.zero);
                vh.AddVert(new Vector3(p.x, p.y - m_FontSize), color, Vector2.zero);
            }
        }

        public TextGenerator cachedTextGeneratorForLayout
        {
            get { return mLayoutGenerator ?? (mLayoutGenerator = new TextGenerator()); }
        }

        public TextGenerationSettings GetGenerationSettings(Vector2 extents)
        {
            TextGenerationSettings s = new TextGenerationSettings();
            s.generationExtents = extents;
            s.font = m_Font;
            s.fontSize = m_FontSize;
            s.fontStyle = m_FontStyle;
            s.lineSpacing = m_LineSpacing;
            s.richText = m_RichText;
            s.textAnchor = m_Alignment;
            s.color = color;
            // Fixed at 1, whereas Unity takes the scale factor from the canvas.
            s.scaleFactor = 1f;
            s.resizeTextForBestFit = m_BestFit;
            s.resizeTextMinSize = m_MinSize;
            s.resizeTextMaxSize = m_MaxSize;
            s.horizontalOverflow = m_HorizontalOverflow;
            s.verticalOverflow = m_VerticalOverflow;
            s.pivot = rectTransform.pivot;
            return s;
        }

        public static Vector2 GetTextAnchorPivot(TextAnchor anchor)
        {
            int i = (int)anchor;
            return new Vector2((i % 3) * 0.5f, 1f - (i / 3) * 0.5f);
        }

        public virtual void CalculateLayoutInputHorizontal()
        {
        }

        public virtual void CalculateLayoutInputVertical()
        {
        }

        public virtual float minWidth { get { return 0f; } }
        public virtual float preferredWidth { get { return TextGenerator.Width(m_Text, m_FontSize); } }
        public virtual float flexibleWidth { get { return -1f; } }
        public virtual float minHeight { get { return 0f; } }
        public virtual float preferredHeight { get { return TextGenerator.Lines(m_Text) * m_FontSize * m_LineSpacing; } }
        public virtual float flexibleHeight { get { return -1f; } }
        public virtual int layoutPriority { get { return 0; } }

        /// <summary>
        /// Gives the text itself, whereas Unity's Object.ToString gives the object's name and type.
        /// </summary>
        public override string ToString()
        {
            return m_Text;
        }
    }

    public class Image : MaskableGraphic, ILayoutElement
    {
        public enum Type
        {
            Simple = 0,
            Sliced = 1,
            Tiled = 2,
            Filled = 3
        }

        public enum FillMethod
        {
            Horizontal = 0,
            Vertical = 1,
            Radial90 = 2,
            Radial180 = 3,
            Radial360 = 4
        }

        public enum OriginHorizontal
        {
            Left = 0,
            Right = 1
        }

        public enum OriginVertical
        {
            Bottom = 0,
            Top = 1
        }

        [SerializeField]
        private Sprite m_Sprite;
        private Sprite m_OverrideSprite;
        [SerializeField]
        private Type m_Type = Type.Simple;
        [SerializeField]
        private bool m_PreserveAspect;
        [SerializeField]
        private bool m_FillCenter = true;
        [SerializeField]
        private FillMethod m_FillMethod = FillMethod.Radial360;
        [SerializeField]
        private float m_FillAmount = 1f;
        [SerializeField]
        private bool m_FillClockwise = true;
        [SerializeField]
        private int m_FillOrigin;
        [SerializeField]
        private float m_AlphaHitTestMinimumThreshold;

        public Sprite sprite
        {
            get { return m_Sprite; }
            set
            {
                if (!ReferenceEquals(m_Sprite, value))
                {
                    m_Sprite = value;
                    SetAllDirty();
                }
            }
        }

        public Sprite overrideSprite
        {
            get { return m_OverrideSprite == null ? m_Sprite : m_OverrideSprite; }
            set
            {
                if (!ReferenceEquals(m_OverrideSprite, value))
                {
                    m_OverrideSprite = value;
                    SetAllDirty();
                }
            }
        }

        public Type type
        {
            get { return m_Type; }
            set { m_Type = value; SetVerticesDirty(); }
        }

        public bool preserveAspect
        {
            get { return m_PreserveAspect; }
            set { m_PreserveAspect = value; SetVerticesDirty(); }
        }

        public bool fillCenter
        {
            get { return m_FillCenter; }
            set { m_FillCenter = value; SetVerticesDirty(); }
        }

        public FillMethod fillMethod
        {
            get { return m_FillMethod; }
            set { m_FillMethod = value; SetVerticesDirty(); }
        }

        public float fillAmount
        {
            get { return m_FillAmount; }
            set { m_FillAmount = Mathf.Clamp01(value); SetVerticesDirty(); }
        }

        public bool fillClockwise
        {
            get { return m_FillClockwise; }
            set { m_FillClockwise = value; SetVerticesDirty(); }
        }

        public int fillOrigin
        {
            get { return m_FillOrigin; }
            set { m_FillOrigin = value; SetVerticesDirty(); }
        }

        public float alphaHitTestMinimumThreshold
        {
            get { return m_AlphaHitTestMinimumThreshold; }
            set { m_AlphaHitTestMinimumThreshold = value; }
        }

        /// <summary>
        /// Always false, whereas Unity checks the sprite's border; pixelsPerUnit below is also
        /// fixed at 1 rather than taken from the sprite and canvas.
        /// </summary>
        public bool hasBorder
        {
            get { return false; }
        }

        public float pixelsPerUnit
        {
            get { return 1f; }
        }

        public override Texture mainTexture
        {
            get { return overrideSprite == null ? null : overrideSprite.texture; }
        }

        public override void SetNativeSize()
        {
            Sprite s = overrideSprite;
            if (s != null)
            {
                rectTransform.anchorMax = rectTransform.anchorMin;
                rectTransform.sizeDelta = new Vector2(s.rect.width / pixelsPerUnit, s.rect.height / pixelsPerUnit);
                SetAllDirty();
            }
        }

        public virtual void CalculateLayoutInputHorizontal()
        {
        }

        public virtual void CalculateLayoutInputVertical()
        {
        }

        public virtual float minWidth { get { return 0f; } }
        public virtual float preferredWidth { get { return overrideSprite == null ? 0f : overrideSprite.rect.width / pixelsPerUnit; } }
        public virtual float flexibleWidth { get { return -1f; } }
        public virtual float minHeight { get { return 0f; } }
        public virtual float preferredHeight { get { return overrideSprite == null ? 0f : overrideSprite.rect.height / pixelsPerUnit; } }
        public virtual float flexibleHeight { get { return -1f; } }
        public virtual int layoutPriority { get { return 0; } }
    }

    public class RawImage : MaskableGraphic
    {
        [SerializeField]
        private Texture m_Texture;
        [SerializeField]
        private Rect m_UVRect = new Rect(0f, 0f, 1f, 1f);

        public Texture texture
        {
            get { return m_Texture; }
            set
            {
                if (!ReferenceEquals(m_Texture, value))
                {
                    m_Texture = value;
                    SetVerticesDirty();
                    SetMaterialDirty();
                }
            }
        }

        public Rect uvRect
        {
            get { return m_UVRect; }
            set { m_UVRect = value; SetVerticesDirty(); }
        }

        public override Texture mainTexture
        {
            get { return m_Texture; }
        }

        public override void SetNativeSize()
        {
            if (m_Texture != null)
            {
                rectTransform.anchorMax = rectTransform.anchorMin;
                rectTransform.sizeDelta = new Vector2(m_Texture.width * m_UVRect.width, m_Texture.height * m_UVRect.height);
            }
        }
    }
}
