// Stand-in for Unity's art assets (Unity engine): Sprite, Texture, Texture2D, Material, Shader, Mesh,
// Font, AudioClip and TextAsset are blank objects that hold what is set on them. Nothing is drawn.
using System.Collections.Generic;

namespace UnityEngine
{
    public partial class Texture : Object
    {
        public virtual int width { get; set; }
        public virtual int height { get; set; }
    }

    public partial class Texture2D : Texture
    {
        public Texture2D(int width, int height) { this.width = width; this.height = height; }
        internal Texture2D() { }
    }

    public partial class Sprite : Object
    {
        public Texture2D texture { get; internal set; }
        public Rect rect { get; internal set; }
        /// <summary>
        /// The pivot is ignored, so the sprite keeps only texture and rect, whereas Unity's Sprite
        /// records the pivot too.
        /// </summary>
        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot)
        {
            return new Sprite { texture = texture, rect = rect };
        }
    }

    public partial class Shader : Object
    {
        public static Shader Find(string name) { return new Shader { name = name }; }
        public static int PropertyToID(string name) { return name.GetHashCode(); }
    }

    public partial class Material : Object
    {
        readonly Dictionary<string, object> _values = new Dictionary<string, object>();
        public Material(Shader shader) { this.shader = shader; }
        public Material(Material source) { shader = source.shader; foreach (var kv in source._values) _values[kv.Key] = kv.Value; }
        internal Material() { }
        public Shader shader { get; set; }
        public Color color { get { return GetColor("_Color"); } set { SetColor("_Color", value); } }
        public int renderQueue { get; set; }
        public void SetColor(string name, Color value) { _values[name] = value; }
        public Color GetColor(string name) { return _values.TryGetValue(name, out var v) ? (Color)v : Color.white; }
        public void SetFloat(string name, float value) { _values[name] = value; }
        public float GetFloat(string name) { return _values.TryGetValue(name, out var v) ? (float)v : 0f; }
        public void SetInt(string name, int value) { _values[name] = value; }
        public int GetInt(string name) { return _values.TryGetValue(name, out var v) ? (int)v : 0; }
        public void SetVector(string name, Vector4 value) { _values[name] = value; }
        public Texture GetTexture(string name) { return _values.TryGetValue(name, out var v) ? (Texture)v : null; }
        public void EnableKeyword(string keyword) { _values["#" + keyword] = true; }
        public void DisableKeyword(string keyword) { _values.Remove("#" + keyword); }
    }

    public partial class Mesh : Object
    {
        public Vector3[] vertices { get; set; } = new Vector3[0];
        /// <summary>
        /// Setting triangles leaves bounds as they were, whereas Unity's Mesh recalculates its
        /// bounds when triangles are assigned.
        /// </summary>
        public int[] triangles { get; set; } = new int[0];
        public Bounds bounds { get; set; }
    }

    public partial class Font : Object { }

    public partial class AudioClip : Object
    {
        public float length { get; internal set; }
    }

    public partial class TextAsset : Object
    {
        public TextAsset() : this("") { }
        public TextAsset(string text) { this.text = text; }
        public string text { get; }
        public byte[] bytes { get { return System.Text.Encoding.UTF8.GetBytes(text); } }
    }
}
