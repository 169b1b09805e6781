// Stand-in for UnityEngine.Camera.targetTexture/Render, RenderTexture and Texture2D.ReadPixels/Apply (Unity
// engine): nothing is drawn, so a render leaves its target as it was and ReadPixels copies no pixels.
namespace UnityEngine
{
    public partial class Camera
    {
        public RenderTexture targetTexture { get; set; }
        public void Render() { }
    }

    public partial class RenderTexture
    {
        public static RenderTexture active { get; set; }
        public RenderTexture(int width, int height, int depth) { this.width = width; this.height = height; }
    }

    public partial class Texture2D
    {
        public void ReadPixels(Rect source, int destX, int destY) { }
        public void Apply() { }
    }
}
