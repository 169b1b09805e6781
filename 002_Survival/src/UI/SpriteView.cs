using UnityEngine;

namespace UI
{
    /// <summary>
    /// An asset holding one sprite, loaded by its resource path (a craft resource's icon and
    /// background).
    /// </summary>
    public class SpriteView : ScriptableObject
    {
        public Sprite Sprite;
    }
}
