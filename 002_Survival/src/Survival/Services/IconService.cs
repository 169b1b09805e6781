using UnityEngine;

namespace Survival.Services
{
    /// <summary>
    /// The sprites of icons by name.
    /// </summary>
    public static class IconService
    {
        public static Sprite GetSprite(string iconName) => Acme.Extensions.ObjectExtensions.LoadSprite(iconName);
    }
}
