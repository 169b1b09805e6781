/*
 * Turns a click on a TextMeshPro text into opening a link: it finds the link tag under the mouse
 * and passes that link's ID to the injected link object.
 */
using InteractableDescription.Views;
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;
using Zenject;

namespace InteractableDescription.Component
{
    public class LinkComponent : MonoBehaviour, IPointerClickHandler
    {
        [Inject]
        private LinkObjectDescription _linkObject;
        [SerializeField] private BaseDescription _description;
        [SerializeField] private TMP_Text _tmpText;

        public void OnPointerClick(PointerEventData eventData)
        {
            int linkIndex = TMP_TextUtilities.FindIntersectingLink(_tmpText, Input.mousePosition, _tmpText.canvas.worldCamera);
                
            // FindIntersectingLink returns -1 when the pointer is over no link, so those clicks do
            // nothing.
            if (linkIndex != -1)
            {
                TMP_LinkInfo linkInfo = _tmpText.textInfo.linkInfo[linkIndex];
                _linkObject.OpenLink(linkInfo.GetLinkID());
            }
        }
    }
}
