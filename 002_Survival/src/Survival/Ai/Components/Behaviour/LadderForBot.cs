using UnityEngine;

namespace Survival.Ai.Components.Behaviour
{
    /// <summary>
    /// A ladder a bot can climb.
    /// </summary>
    public class LadderForBot : MonoBehaviour
    {
    }
}
