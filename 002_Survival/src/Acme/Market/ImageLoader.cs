using UnityEngine;

namespace Acme.Market
{
    /// <summary>
    /// Loads a product's picture by its path.
    /// </summary>
    public class ImageLoader
    {
        public static ImageLoader Instance { get; } = new ImageLoader();

        public Sprite GetImage(string path) => Resources.Load<Sprite>(path);
    }
}
