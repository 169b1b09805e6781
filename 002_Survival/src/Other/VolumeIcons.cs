using UnityEngine;

namespace Other
{
    /// <summary>
    /// The volume bar icons, by index.
    /// </summary>
    public static class VolumeIcons
    {
        public static Sprite GetSprite(int index) => Resources.Load<Sprite>($"VolumeIcons/{index}");
    }
}
