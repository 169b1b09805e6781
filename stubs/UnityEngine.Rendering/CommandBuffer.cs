// Stand-in for UnityEngine.Rendering (Unity engine): CommandBuffer keeps a list of the commands given to it,
// never run (nothing is drawn); the enums and types the render settings take.
using System.Collections.Generic;

namespace UnityEngine.Rendering
{
    public enum BuiltinRenderTextureType { None = 0, CurrentActive = 1, CameraTarget = 2 }
    public enum LightEvent { BeforeShadowMap = 0, AfterShadowMap = 1, BeforeScreenspaceMask = 2, AfterScreenspaceMask = 3, BeforeShadowMapPass = 4, AfterShadowMapPass = 5 }
    public enum AmbientMode { Skybox = 0, Trilight = 1, Flat = 3, Custom = 4 }
    public enum DefaultReflectionMode { Skybox, Custom }
    public struct SphericalHarmonicsL2 { }

    public struct RenderTargetIdentifier
    {
        readonly BuiltinRenderTextureType _type;
        readonly int? _nameID;
        public RenderTargetIdentifier(BuiltinRenderTextureType type) { _type = type; _nameID = null; }
        /// <summary>A temporary texture's name id.</summary>
        public RenderTargetIdentifier(int nameID) { _type = BuiltinRenderTextureType.None; _nameID = nameID; }
        public static implicit operator RenderTargetIdentifier(BuiltinRenderTextureType type) { return new RenderTargetIdentifier(type); }
        public static implicit operator RenderTargetIdentifier(int nameID) { return new RenderTargetIdentifier(nameID); }
        public override string ToString() { return _nameID?.ToString() ?? _type.ToString(); }
    }

    public class CommandBuffer
    {
        /// <summary>The commands given, in order, as text.</summary>
        public readonly List<string> Commands = new List<string>();
        public string name { get; set; }
        public void Clear() { Commands.Clear(); }
        /// <summary>
        /// The request is kept as text without its depth and filter, and no texture is made,
        /// whereas Unity allocates one when the buffer is executed.
        /// </summary>
        public void GetTemporaryRT(int nameID, int width, int height, int depthBuffer, FilterMode filter, RenderTextureFormat format)
        {
            Commands.Add($"GetTemporaryRT {nameID} {width}x{height} {format}");
        }
        /// <summary>
        /// Only the blit's text is recorded; unlike Unity, nothing is ever copied.
        /// </summary>
        public void Blit(RenderTargetIdentifier source, RenderTargetIdentifier dest) { Commands.Add($"Blit {source} {dest}"); }
        public void Blit(RenderTargetIdentifier source, RenderTargetIdentifier dest, Material mat, int pass) { Commands.Add($"Blit {source} {dest} {mat?.name} {pass}"); }
        public void SetGlobalTexture(string name, RenderTargetIdentifier value) { Commands.Add($"SetGlobalTexture {name} {value}"); }
    }
}
