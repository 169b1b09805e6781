/*
 * Popup that shows a description and sets its own scale: 0.8 for normal display and 0.5 for popup
 * display. Each setter overwrites the scale the other one set.
 */
using Survival.Views.UIView;
using UnityEngine;
using UnityEngine.UI;

namespace Survival.Islands.View.Windows.View
{
    public class NoBoatWindow : UIPopupWindow1Button
    {
        [SerializeField] private Text _description;

        public void SetTextDescription(string text)
        {
            _description.text = text;
        }
        public void SetNormalTransform()
        {
            transform.localScale = new Vector3(0.8f, 0.8f, 0.8f);
        }
        public void SetPopupTransofrm()
        {
            transform.localScale = new Vector3(0.5f, 0.5f, 0.5f);
        }
    }
}
