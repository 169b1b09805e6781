using Other.UISupport;
using UnityEngine;

/// <summary>
/// Icons of the UI atlases by name (dialog portraits, caller icons).
/// </summary>
public static class Util
{
    public static Sprite GetAtlasIcon(string name)
    {
        return UIAtlases.GetSprite(name);
    }
}
