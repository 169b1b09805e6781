using System.Collections;
using InteractableInterface.Signals;
using UnityEngine;

namespace Survival.GlobalMap.MapView.MapGenerator
{
    /// <summary>
    /// Tells the interactable interface, a frame after the map's buttons are set up, that its tree changed.
    /// </summary>
    public class ButtonClickCoroutine : MonoBehaviour
    {
        public void SetupCoroutine(UpdateInterfaceTree updateInterface)
        {
            StartCoroutine(UpdateNextFrame(updateInterface));
        }

        private IEnumerator UpdateNextFrame(UpdateInterfaceTree updateInterface)
        {
            yield return null;
            updateInterface.Invoke();
        }
    }
}
