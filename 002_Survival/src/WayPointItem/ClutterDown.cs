using UnityEngine;

namespace WayPointItem
{
    /// <summary>
    /// Drops clutter of a way point item; switched off when the item is kept.
    /// </summary>
    public class ClutterDown : MonoBehaviour
    {
    }
}
