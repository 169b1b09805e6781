/*
 * Extends the net panel with before and after texts and a set of images shown only for an advert
 * offer. Show fills both parts and activates the panel, and Hide deactivates it.
 */
using UnityEngine;
using Zenject;
using UnityEngine.UI;
using Survival;
using Acme.Localization.Controllers;

namespace Survival.Windows.Panels.NewStations
{
    public class PowerUpsStatusPanel : PowerUpsNetPanel
    {
        [SerializeField] private Image _imageBefore;
        [SerializeField] private Image _imageAfter;
        [SerializeField] private Text _textBefore;
        [SerializeField] private Text _textAfter;
        [SerializeField] private Image[] _forVideo;

        public void Initialize(string icon, bool forVideo, string textBefore = "", string textAfter = "")
        {
            _textBefore.text = textBefore;
            _textAfter.text = textAfter;
            // One flag turns every image in the list on or off together.
            foreach (var image in _forVideo)
            {
                image.gameObject.SetActive(forVideo);
            }
        }

        /// <summary>
        /// Shows the bonus of the level and the next, with the advert markers; hides the panel.
        /// </summary>
        public void Show(int level, string bonusBefore, string bonusAfter, string icon, string text, bool forVideo)
        {
            // The int third argument selects the inherited Initialize, which writes the level
            // labels and bonus texts. The next call, with a bool second argument, selects this
            // class's overload and reuses the same bonus strings for its text fields.
            Initialize(bonusBefore, bonusAfter, level);
            Initialize(icon, forVideo, bonusBefore, bonusAfter);
            gameObject.SetActive(true);
        }

        public void Hide() => gameObject.SetActive(false);
    }
}
