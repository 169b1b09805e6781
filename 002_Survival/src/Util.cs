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

    /// <summary>
    /// A side at random, -1 or 1; left only, -1, when onlyLeft.
    /// </summary>
    public static int DeterminateSide(bool onlyLeft) => onlyLeft || Random.value < 0.5f ? -1 : 1;
}
