// Stand-in for Unity's UI masks and mesh effects (Mask, RectMask2D, BaseMeshEffect, Shadow, Outline)
// and DefaultControls: called members only. Effects keep their settings; the mesh they would modify is never drawn.
using System;
using System.Collections.Generic;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    /// <summary>
    /// Masks and effects only hold settings; DefaultControls builds sized objects with a graphic,
    /// and Button adds a child Text label.
    /// </summary>
    public interface IMeshModifier
    {
        void ModifyMesh(VertexHelper verts);
    }

    [RequireComponent(typeof(RectTransform))]
    public class Mask : UIBehaviour
    {
        [SerializeField]
        private bool m_ShowMaskGraphic = true;

        public bool showMaskGraphic { get { return m_ShowMaskGraphic; } set { m_ShowMaskGraphic = value; } }

        public RectTransform rectTransform
        {
            get { return (RectTransform)transform; }
        }

        public Graphic graphic
        {
            get { return GetComponent<Graphic>(); }
        }

        public virtual bool MaskEnabled()
        {
            return IsActive() && graphic != null;
        }
    }

    public class RectMask2D : UIBehaviour
    {
        public RectTransform rectTransform
        {
            get { return (RectTransform)transform; }
        }

        public Rect canvasRect
        {
            get { return rectTransform.rect; }
        }
    }

    public abstract class BaseMeshEffect : UIBehaviour, IMeshModifier
    {
        protected Graphic graphic
        {
            get { return GetComponent<Graphic>(); }
        }

        public abstract void ModifyMesh(VertexHelper vh);
    }

    public class Shadow : BaseMeshEffect
    {
        [SerializeField]
        private Color m_EffectColor = new Color(0f, 0f, 0f, 0.5f);
        [SerializeField]
        private Vector2 m_EffectDistance = new Vector2(1f, -1f);
        [SerializeField]
        private bool m_UseGraphicAlpha = true;

        public Color effectColor { get { return m_EffectColor; } set { m_EffectColor = value; } }
        public Vector2 effectDistance { get { return m_EffectDistance; } set { m_EffectDistance = value; } }
        public bool useGraphicAlpha { get { return m_UseGraphicAlpha; } set { m_UseGraphicAlpha = value; } }

        /// <summary>
        /// Empty here, whereas Unity's Shadow adds a copy of the vertices offset by effectDistance
        /// in effectColor.
        /// </summary>
        public override void ModifyMesh(VertexHelper vh)
        {
        }
    }

    /// <summary>
    /// Inherits the empty ModifyMesh, whereas Unity's Outline draws four offset copies.
    /// </summary>
    public class Outline : Shadow
    {
    }

    // Builds blank UI objects as the editor's GameObject > UI menu does.
    public static class DefaultControls
    {
        public struct Resources
        {
            public Sprite standard;
            public Sprite background;
            public Sprite inputField;
            public Sprite knob;
            public Sprite checkmark;
            public Sprite dropdown;
            public Sprite mask;
        }

        private static GameObject Element(string name, Vector2 size)
        {
            GameObject go = new GameObject(name);
            ((RectTransform)go.transform).sizeDelta = size;
            return go;
        }

        /// <summary>
        /// Unlike Unity, which stretches the panel over its parent and tints it, this panel stays
        /// 100 by 100 with the default color.
        /// </summary>
        public static GameObject CreatePanel(Resources resources)
        {
            GameObject go = Element("Panel", new Vector2(100f, 100f));
            Image image = go.AddComponent<Image>();
            image.sprite = resources.background;
            image.type = Image.Type.Sliced;
            return go;
        }

        public static GameObject CreateImage(Resources resources)
        {
            GameObject go = Element("Image", new Vector2(100f, 100f));
            go.AddComponent<Image>();
            return go;
        }

        public static GameObject CreateRawImage(Resources resources)
        {
            GameObject go = Element("RawImage", new Vector2(100f, 100f));
            go.AddComponent<RawImage>();
            return go;
        }

        public static GameObject CreateText(Resources resources)
        {
            GameObject go = Element("Text", new Vector2(160f, 30f));
            Text text = go.AddComponent<Text>();
            text.text = "New Text";
            return go;
        }

        public static GameObject CreateButton(Resources resources)
        {
            GameObject go = Element("Button", new Vector2(160f, 30f));
            Image image = go.AddComponent<Image>();
            image.sprite = resources.standard;
            Button button = go.AddComponent<Button>();
            button.targetGraphic = image;
            GameObject label = CreateText(resources);
            label.transform.SetParent(go.transform, false);
            label.GetComponent<Text>().text = "Button";
            label.GetComponent<Text>().alignment = TextAnchor.MiddleCenter;
            return go;
        }
    }
}
