using Survival.Signals;
using UnityEngine;

namespace Data.Location.Places
{
    /// <summary>
    /// A place (location) was created in the scene.
    /// </summary>
    public class PlaceCreated : Signal<GameObject>
    {
    }
}
