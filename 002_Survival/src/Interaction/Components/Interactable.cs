using UnityEngine;
using UnityEngine.Events;

namespace Interaction.Components
{
    /// <summary>
    /// An object the player can interact with; OnInteractionEvent runs as the player does.
    /// </summary>
    public class Interactable : MonoBehaviour
    {
        public UnityEvent OnInteractionEvent = new UnityEvent();
    }
}
