using UnityEngine;

namespace Advertising.Enums
{

    /// <summary>
    /// Represents the state of an item.
    /// </summary>
    public enum AdState
    {
        /// <summary>
        /// Members are numbered from zero in order, so reordering changes their integer values.
        /// </summary>
        Idle,
        Loading,
        Ready,
        NotReady,
        DEFAULT = Idle, PRELOADED = Loading, LOADED = Ready, SHOW, CLOSE,
    }
}
