using System;
using UnityEngine;
using UnityEngine.EventSystems;

namespace Acme.Scene
{
    /// <summary>
    /// A button of a scene's own objects: a click calls its listener.
    /// </summary>
    public class ClickableButton : MonoBehaviour, IPointerClickHandler
    {
        public Action Listener { get; set; }

        public void OnPointerClick(PointerEventData eventData)
        {
            Listener?.Invoke();
        }
    }
}
