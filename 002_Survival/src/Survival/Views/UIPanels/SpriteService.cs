using UnityEngine;

namespace Survival.Views.UIPanels
{
    /// <summary>
    /// The icons of things, from CraftedItems.
    /// </summary>
    public class SpriteService
    {
        public static readonly SpriteService Instance = new SpriteService();

        public Sprite Get(string icon, float scale) => Resources.Load<Sprite>($"CraftedItems/{icon}");
    }
}
