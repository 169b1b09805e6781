using System;
using UnityEngine;
using UnityEngine.UI;

namespace DefaultNamespace
{
    /// <summary>
    /// A sprite kept in the resources: its folder, name and file type.
    /// </summary>
    public class SpriteType
    {
        public const string Effect = "Effects";
        public const string Icons = "Icons";
        public const string PNG = "png";

        public readonly string Folder;
        public readonly string Name;
        public readonly string Extension;

        public SpriteType(string folder, string name, string extension)
        {
            Folder = folder;
            Name = name;
            Extension = extension;
        }

        /// <summary>
        /// The path in the resources, which leaves the file type out.
        /// </summary>
        public string Path => $"{Folder}/{Name}";
    }

    public static class ImageExtensions
    {
        /// <summary>
        /// Sets the image's sprite once it is loaded, then tells the callback.
        /// </summary>
        public static void LoadSpriteAsync(this Image image, SpriteType type, Action<Sprite> onLoaded)
        {
            image.sprite = Resources.Load<Sprite>(type.Path);
            onLoaded?.Invoke(image.sprite);
        }

        public static void SetAlpha(this Graphic graphic, float alpha)
        {
            var color = graphic.color;
            color.a = alpha;
            graphic.color = color;
        }
    }
}
