using System.IO;
using UnityEngine;

namespace DefaultNamespace
{
    /// <summary>
    /// Loads a picture that came with the downloads (kept in the app's persistent folder) into a texture; null when
    /// the file is not there or can't be read.
    /// </summary>
    public static class DownloadLoadImageLogic
    {
        public static Texture2D Load(string fileName, bool mipChain)
        {
            var path = Path.Combine(Application.persistentDataPath, fileName);
            if (!File.Exists(path))
                return null;
            var texture = new Texture2D(2, 2, TextureFormat.RGBA32, mipChain);
            return texture.LoadImage(File.ReadAllBytes(path)) ? texture : null;
        }
    }
}
