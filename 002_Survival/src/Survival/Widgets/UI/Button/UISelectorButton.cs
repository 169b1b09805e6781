/*
 * Adds a selection highlight to the simple button. Hiding the highlight also resets the scale and
 * the base's highlight fields, so no press scaling is left over. A click hides the highlight
 * before the base click runs.
 */
using UnityEngine;
using InteractableInterface.StandartView;

namespace Survival.Widgets.UI.Button
{
    public class UISelectorButton : UISimpleButton
    {
        [SerializeField]
        private InteractableSelecter _selecter;

        public void ShowSelect(bool show)
        {
            if (show == false)
            {
                transform.localScale = Vector3.one;
                _highlightCounter = 0;
                _onScale = false;
                _highlightState = false;
            }
            
            _selecter.SetVisible(show);
        }

        protected override void Click()
        {
            // The highlight is hidden before the base click, so any callback the click starts sees
            // an unselected button.
            ShowSelect(false);
            base.Click();
        }

        /// <summary>
        /// The button's label, shown as it is (a timer).
        /// </summary>
        [SerializeField] private UnityEngine.UI.Text _text;
        /// <summary>
        /// Reads and writes the serialized label text directly.
        /// </summary>
        public string Text { get => _text.text; set => _text.text = value; }
    }
}
