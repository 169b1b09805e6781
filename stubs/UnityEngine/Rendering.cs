// Stand-in for Unity's rendering components and settings (Unity engine): Light, the renderers, MeshFilter,
// ParticleSystem, Gradient, MaterialPropertyBlock, RenderSettings, QualitySettings, TextMesh, WindZone and the
// texture kinds. Nothing is drawn: each holds what is set on it. A renderer's `material` is its own copy of
// the shared one, made on first read, as in Unity.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.Rendering;

namespace UnityEngine
{
    public enum FogMode { Linear = 1, Exponential = 2, ExponentialSquared = 3 }
    public enum FilterMode { Point, Bilinear, Trilinear }
    public enum TextureFormat { Alpha8 = 1, RGB24 = 3, RGBA32 = 4, ARGB32 = 5, DXT1 = 10, DXT5 = 12 }
    public enum RenderTextureFormat { ARGB32 = 0, Depth = 1, ARGBHalf = 2, RHalf = 15 }
    public enum LineTextureMode { Stretch, Tile, DistributePerSegment, RepeatPerSegment }

    public partial class Texture2D
    {
        byte[] _image = new byte[0];
        public Texture2D(int width, int height, TextureFormat textureFormat, bool mipChain) : this(width, height) { }
        /// <summary>Keeps the encoded image; its size can't be read without decoding, so width and height stay.</summary>
        public bool LoadImage(byte[] data) { _image = data ?? new byte[0]; return _image.Length > 0; }
        /// <summary>
        /// Both encoders return the bytes LoadImage kept, unchanged, and the quality is ignored.
        /// Unity encodes the texture's current pixels into the requested format, so a JPG request
        /// can yield PNG bytes here, and pixel changes never show.
        /// </summary>
        public byte[] EncodeToPNG() { return _image; }
        public byte[] EncodeToJPG() { return _image; }
        public byte[] EncodeToJPG(int quality) { return _image; }
    }

    public class Cubemap : Texture { }
    public partial class RenderTexture : Texture { }

    public partial class Shader
    {
        static readonly HashSet<string> Keywords = new HashSet<string>();
        static readonly Dictionary<string, object> Globals = new Dictionary<string, object>();
        /// <summary>
        /// Keywords and globals are only recorded here. Unlike in Unity, no shader or material
        /// reads them.
        /// </summary>
        public static void EnableKeyword(string keyword) { Keywords.Add(keyword); }
        public static void DisableKeyword(string keyword) { Keywords.Remove(keyword); }
        public static void SetGlobalColor(string name, Color value) { Globals[name] = value; }
        public static void SetGlobalFloat(string name, float value) { Globals[name] = value; }
        public static void SetGlobalVector(string name, Vector4 value) { Globals[name] = value; }
    }

    public partial class Material
    {
        public void SetTextureOffset(string name, Vector2 value) { _values[name + "_ST.offset"] = value; }
        public Vector2 GetTextureOffset(string name) { return _values.TryGetValue(name + "_ST.offset", out var v) ? (Vector2)v : Vector2.zero; }
        public void SetTextureScale(string name, Vector2 value) { _values[name + "_ST.scale"] = value; }
    }

    public class MaterialPropertyBlock
    {
        readonly Dictionary<int, object> _values = new Dictionary<int, object>();
        public void SetInt(int nameID, int value) { _values[nameID] = value; }
    }

    public class Renderer : Component
    {
        Material[] _shared = new Material[0];
        bool _ownCopies;
        MaterialPropertyBlock _block;

        public bool enabled { get; set; } = true;
        public Material sharedMaterial
        {
            get { return _shared.Length > 0 ? _shared[0] : null; }
            set { _shared = new[] { value }; _ownCopies = false; }
        }
        public Material material
        {
            get { return materials.FirstOrDefault(); }
            set { _shared = new[] { value }; _ownCopies = true; }
        }
        public Material[] materials
        {
            get
            {
                if (!_ownCopies)
                {
                    _shared = _shared.Select(m => m == null ? null : new Material(m) { name = m.name + " (Instance)" }).ToArray();
                    _ownCopies = true;
                }
                return _shared.ToArray();
            }
            set { _shared = value?.ToArray() ?? new Material[0]; _ownCopies = true; }
        }
        /// <summary>The world box of the mesh on the same object (from its MeshFilter), or a point at the transform.</summary>
        public Bounds bounds
        {
            get
            {
                var mesh = GetComponent<MeshFilter>()?.sharedMesh;
                var local = mesh != null ? mesh.bounds : new Bounds();
                // The box is only moved and scaled, never rotated. Unity's renderer bounds enclose
                // the rotated mesh, so for a turned object this box is smaller than Unity's.
                return new Bounds(transform.TransformPoint(local.center), Vector3.Scale(local.size, transform.lossyScale));
            }
        }
        public void SetPropertyBlock(MaterialPropertyBlock properties) { _block = properties; }
    }

    public class MeshRenderer : Renderer { }
    public class SkinnedMeshRenderer : Renderer { }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite { get; set; }
        public Color color { get; set; } = Color.white;
    }

    public class LineRenderer : Renderer
    {
        Vector3[] _positions = new Vector3[0];
        public int positionCount { get { return _positions.Length; } set { Array.Resize(ref _positions, Math.Max(0, value)); } }
        public void SetPosition(int index, Vector3 position) { _positions[index] = position; }
        public Vector3 GetPosition(int index) { return _positions[index]; }
        public void SetPositions(Vector3[] positions) { Array.Copy(positions, _positions, Math.Min(positions.Length, _positions.Length)); }
        public float startWidth { get; set; } = 1f;
        public float endWidth { get; set; } = 1f;
        public AnimationCurve widthCurve { get; set; } = new AnimationCurve();
        public Gradient colorGradient { get; set; } = new Gradient();
        public LineTextureMode textureMode { get; set; }
    }

    public class MeshFilter : Component
    {
        Mesh _shared;
        bool _ownCopy;
        public Mesh sharedMesh { get { return _shared; } set { _shared = value; _ownCopy = false; } }
        /// <summary>Its own copy of the shared mesh, made on first read.</summary>
        public Mesh mesh
        {
            get
            {
                if (!_ownCopy)
                {
                    // The copy carries over only the name, vertices, triangles and bounds. Unity's
                    // instance duplicates the whole mesh, including normals, UVs and submeshes.
                    _shared = _shared == null ? new Mesh() : new Mesh { name = _shared.name + " Instance", vertices = _shared.vertices.ToArray(), triangles = _shared.triangles.ToArray(), bounds = _shared.bounds };
                    _ownCopy = true;
                }
                return _shared;
            }
            set { _shared = value; _ownCopy = true; }
        }
    }

    public class Light : Behaviour
    {
        readonly List<(LightEvent, CommandBuffer)> _buffers = new List<(LightEvent, CommandBuffer)>();
        public Color color { get; set; } = Color.white;
        public float intensity { get; set; } = 1f;
        public void AddCommandBuffer(LightEvent evt, CommandBuffer buffer) { _buffers.Add((evt, buffer)); }
        public void RemoveCommandBuffer(LightEvent evt, CommandBuffer buffer) { _buffers.Remove((evt, buffer)); }
        public CommandBuffer[] GetCommandBuffers(LightEvent evt) { return _buffers.Where(b => b.Item1 == evt).Select(b => b.Item2).ToArray(); }
    }

    /// <summary>Holds its particles and settings; nothing is emitted.</summary>
    public class ParticleSystem : Component
    {
        Particle[] _particles = new Particle[0];

        /// <summary>
        /// Empty here, where Unity's Particle carries position, velocity, colour, lifetime and
        /// more. Only the count of particles passes through GetParticles and SetParticles.
        /// </summary>
        public struct Particle { }

        public struct MinMaxCurve
        {
            public MinMaxCurve(float constant) { this.constant = constant; }
            public float constant { get; set; }
            public static implicit operator MinMaxCurve(float constant) { return new MinMaxCurve(constant); }
        }

        /// <summary>A view onto the system's settings: what is set through a copy lands on the system.</summary>
        public struct MainModule
        {
            readonly ParticleSystem _system;
            internal MainModule(ParticleSystem system) { _system = system; }
            public float simulationSpeed { get { return _system._speed; } set { _system._speed = value; } }
            public MinMaxCurve startLifetime { get { return _system._lifetime; } set { _system._lifetime = value; } }
            public int maxParticles { get { return _system._max; } set { _system._max = value; } }
        }

        float _speed = 1f;
        MinMaxCurve _lifetime = 5f;
        int _max = 1000;

        public MainModule main { get { return new MainModule(this); } }
        public int GetParticles(Particle[] particles)
        {
            var n = Math.Min(particles.Length, _particles.Length);
            Array.Copy(_particles, particles, n);
            return n;
        }
        /// <summary>
        /// A negative size takes no particles here, whereas Unity reads -1 as the whole array. For
        /// example, SetParticles(arr, -1) leaves the system empty.
        /// </summary>
        public void SetParticles(Particle[] particles, int size) { _particles = particles.Take(Math.Min(size, _max)).ToArray(); }
    }

    public struct GradientColorKey
    {
        public Color color;
        public float time;
        public GradientColorKey(Color col, float time) { color = col; this.time = time; }
    }

    public struct GradientAlphaKey
    {
        public float alpha;
        public float time;
        public GradientAlphaKey(float alpha, float time) { this.alpha = alpha; this.time = time; }
    }

    [Serializable]
    public class Gradient
    {
        GradientColorKey[] _colorKeys = { new GradientColorKey(Color.white, 0f), new GradientColorKey(Color.white, 1f) };
        GradientAlphaKey[] _alphaKeys = { new GradientAlphaKey(1f, 0f), new GradientAlphaKey(1f, 1f) };

        public void SetKeys(GradientColorKey[] colorKeys, GradientAlphaKey[] alphaKeys)
        {
            _colorKeys = colorKeys.OrderBy(k => k.time).ToArray();
            _alphaKeys = alphaKeys.OrderBy(k => k.time).ToArray();
        }

        public Color Evaluate(float time)
        {
            var c = Blend(_colorKeys.Select(k => (k.time, new Vector4(k.color.r, k.color.g, k.color.b, 0f))).ToArray(), time);
            var a = Blend(_alphaKeys.Select(k => (k.time, new Vector4(k.alpha, 0f, 0f, 0f))).ToArray(), time);
            return new Color(c.x, c.y, c.z, a.x);
        }

        static Vector4 Blend((float time, Vector4 value)[] keys, float t)
        {
            if (keys.Length == 0) return Vector4.one;
            if (t <= keys[0].time) return keys[0].value;
            for (var i = 1; i < keys.Length; i++)
            {
                if (t > keys[i].time) continue;
                var span = keys[i].time - keys[i - 1].time;
                var f = span > 0f ? (t - keys[i - 1].time) / span : 1f;
                return keys[i - 1].value + (keys[i].value - keys[i - 1].value) * f;
            }
            return keys[keys.Length - 1].value;
        }
    }

    public static class RenderSettings
    {
        public static float ambientIntensity { get; set; } = 1f;
        public static Color ambientLight { get; set; }
        public static AmbientMode ambientMode { get; set; }
        public static Color ambientSkyColor { get; set; }
        public static Color ambientEquatorColor { get; set; }
        public static Color ambientGroundColor { get; set; }
        public static SphericalHarmonicsL2 ambientProbe { get; set; }
        public static DefaultReflectionMode defaultReflectionMode { get; set; }
        public static int defaultReflectionResolution { get; set; } = 128;
        public static Texture customReflection { get; set; }
        public static float flareFadeSpeed { get; set; } = 3f;
        public static float flareStrength { get; set; } = 1f;
        public static bool fog { get; set; }
        public static Color fogColor { get; set; }
        public static FogMode fogMode { get; set; } = FogMode.ExponentialSquared;
        public static float fogDensity { get; set; } = 0.01f;
        public static float fogStartDistance { get; set; }
        public static float fogEndDistance { get; set; } = 300f;
        public static float haloStrength { get; set; } = 0.5f;
        public static float reflectionIntensity { get; set; } = 1f;
        public static int reflectionBounces { get; set; } = 1;
        public static Material skybox { get; set; } = new Material();
        public static Color subtractiveShadowColor { get; set; }
        public static Light sun { get; set; }
    }

    public static class QualitySettings
    {
        static int _level;
        /// <summary>
        /// Only the index is stored, with no range check, and applyExpensiveChanges is ignored.
        /// Unlike in Unity, no rendering setting changes with the level.
        /// </summary>
        public static void SetQualityLevel(int index, bool applyExpensiveChanges) { _level = index; }
    }

    public class TextMesh : Component
    {
        public string text { get; set; }
        public Color color { get; set; } = Color.white;
    }

    public class WindZone : Component { }
}
