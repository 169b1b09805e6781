/*
 * Adds a SetSprite extension that assigns the image's sprite, including null.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Survival.Helpers
{
    public static class ImageExtensions
    {
        public static void SetSprite(this Image image, Sprite sprite)
        {
            image.sprite = sprite;
        }
    }
}
