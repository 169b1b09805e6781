using UnityEngine;
using Survival.Signals;

namespace Construct.Replace.Signals
{
    /// <summary>
    /// Removes the selected building.
    /// </summary>
    public class Remove : Signal<GameObject>
    {
    }
}
