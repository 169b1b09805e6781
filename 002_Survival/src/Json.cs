using Other.UISupport;
using UnityEngine;

/// <summary>
/// Sprites by the names the item and recipe data hold.
/// </summary>
public static class Json
{
    public static Sprite GetSprite(string name)
    {
        return UIAtlases.GetSprite(name);
    }
}
