// Stand-in for the graphics of UnityEngine.UI (Unity UI): Graphic, MaskableGraphic, Text, Image,
// RawImage, Mask, RectMask2D, Outline/Shadow and VertexHelper. They hold what is set on them (text,
// sprite, colour, fill); nothing is drawn, so sizes come from the RectTransform or a rough text estimate.
using System.Collections.Generic;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    [RequireComponent(typeof(RectTransform))]
    public abstract class Graphic : UIBehaviour
    {
        public virtual Color color { get; set; } = Color.white;
        public virtual Material material { get; set; }
        public bool raycastTarget { get; set; } = true;
        public RectTransform rectTransform { get { return transform as RectTransform; } }
        /// <summary>The nearest Canvas up the hierarchy.</summary>
        public Canvas canvas { get { return GetComponentInParent<Canvas>(); } }
        public virtual void SetNativeSize() { }
        protected virtual void OnPopulateMesh(VertexHelper vh) { }
    }

    public abstract class MaskableGraphic : Graphic
    {
    }

    public class Text : MaskableGraphic
    {
        string _text = "";
        public virtual string text { get { return _text; } set { _text = value ?? ""; } }
        public void SetText(string value) { text = value; }
        public Font font { get; set; }
        public int fontSize { get; set; } = 14;
        public bool supportRichText { get; set; } = true;
        /// <summary>A rough measure: one line of fontSize per line of text, half a fontSize per character.</summary>
        public virtual float preferredWidth
        {
            get { var w = 0; foreach (var line in _text.Split('\n')) w = Mathf.Max(w, line.Length); return w * fontSize * 0.5f; }
        }
        public virtual float preferredHeight { get { return _text.Split('\n').Length * fontSize; } }
        /// <summary>The bounds the text's size keeps to when it fits itself to its box.</summary>
        public int resizeTextMinSize { get; set; } = 10;
        public int resizeTextMaxSize { get; set; } = 40;
    }

    public class Image : MaskableGraphic
    {
        public enum Type { Simple, Sliced, Tiled, Filled }

        float _fillAmount = 1f;
        public Sprite sprite { get; set; }
        public Sprite overrideSprite { get { return _overrideSprite ?? sprite; } set { _overrideSprite = value; } }
        Sprite _overrideSprite;
        public Type type { get; set; }
        public float fillAmount { get { return _fillAmount; } set { _fillAmount = Mathf.Clamp01(value); } }
        /// <summary>Sizes the rect to the sprite's rect.</summary>
        public override void SetNativeSize()
        {
            if (sprite != null && rectTransform != null) rectTransform.sizeDelta = new Vector2(sprite.rect.width, sprite.rect.height);
        }
        /// <summary>Keeps the block of material values the image draws with (a renderer's call the game makes on an image).</summary>
        public void SetPropertyBlock(MaterialPropertyBlock properties) { _block = properties; }
        MaterialPropertyBlock _block;
    }

    public class RawImage : MaskableGraphic
    {
        public Texture texture { get; set; }
    }

    public class Mask : UIBehaviour
    {
    }

    public class RectMask2D : UIBehaviour
    {
        public Vector4 padding { get; set; }
    }

    public abstract class BaseMeshEffect : UIBehaviour
    {
    }

    public class Shadow : BaseMeshEffect
    {
        public Color effectColor { get; set; } = new Color(0f, 0f, 0f, 0.5f);
    }

    public class Outline : Shadow { }

    /// <summary>The mesh builder a Graphic fills in OnPopulateMesh; it keeps nothing drawable.</summary>
    public class VertexHelper : System.IDisposable
    {
        public int currentVertCount { get; private set; }
        public void Clear() { currentVertCount = 0; }
        public void Dispose() { }
    }
}
