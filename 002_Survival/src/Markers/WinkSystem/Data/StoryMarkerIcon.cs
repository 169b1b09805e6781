/*
 * Serializable pairing of a string key with its sprite.
 */
using System;
using UnityEngine;

namespace Markers.WinkSystem.Data
{
    [Serializable]
    public class StoryMarkerIcon
    {
        public string Key;
        public Sprite Icon;
    }
}
