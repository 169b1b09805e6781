/*
 * Shows one reward day as a button. Set writes the quantity and puts the cell back into a faded
 * state with _galka and _ramka hidden, and SetEnable, SetChecked and SetMain then adjust that
 * look. SetEnable also starts an endless scale pulse on the icon, and Listen adds a click sound on
 * pointer down.
 */
using Acme.Localization.Controllers;
using DG.Tweening;
using Things.Models;
using Survival.Widgets.UI.Button;
using Survival.Game.Audio;
using UnityEngine;
using UnityEngine.UI;

namespace DefaultNamespace
{
    public class DailyRewardCell : UISimpleButton
    {
        [SerializeField] private Image _icon;
        [SerializeField] private Text _quantity;
        [SerializeField] protected Text _day;
        [SerializeField] private CanvasGroup _canvasGroup;
        [SerializeField] private GameObject _galka;
        [SerializeField] private GameObject _ramka;

        public void Set(Item item, int quantity)
        {
            Set(item.Icon, quantity);
        }

        /// <summary>
        /// This resets alpha to .5 and hides _galka and _ramka, so any SetEnable, SetChecked or
        /// SetMain call made before it is undone; to keep their effect, call them afterwards.
        /// </summary>
        private void Set(string icon, int quantity)
        {
            _quantity.text = quantity.ToString();
            _canvasGroup.alpha = .5f;
            _galka.SetActive(false);
            _ramka.SetActive(false);
        }

        public void SetTimeTxt(string timeTxt) {
            _day.text = timeTxt;
            _day.gameObject.SetActive(true);
        }

        public void SetEnable(bool isEnable)
        {
            _canvasGroup.alpha = isEnable ? 1 : .5f;
            ScaleIcon();
        }

        public void SetChecked(bool isChecked)
        {
            // Ticked and framed are exclusive here: checking shows _galka and hides _ramka, and
            // unchecking does the reverse.
            _galka.SetActive(isChecked);
            _ramka.SetActive(!isChecked);
        }

        public virtual void SetMain(bool isMain)
        {
            _ramka.SetActive(isMain);
        }

        public void ScaleIcon()
        {
            // DOKill stops the running tween first, so repeated SetEnable calls restart one pulse
            // instead of stacking several. The loop then grows the icon from scale 1 to 1.1 over
            // .75 seconds, without end, even on a faded cell.
            _icon.gameObject.transform.DOKill();
            _icon.gameObject.transform.DOScale(1.1f, .75f)
                .SetLoops(-1)
                .From(Vector3.one)
                .SetEase(Ease.InOutSine);
        }

        public void SetHint(string itemName)
        {
        }

        public override void Listen(System.Action click)
        {
            base.Listen(click);

            PointerDown += () => CommonAudio.PlayClick();
        }

        /// <summary>
        /// Shows the icon's quantity with the day's text under it.
        /// </summary>
        public void Set(string icon, int quantity, string dayText)
        {
            Set(icon, quantity);
            SetTimeTxt(dayText);
        }
    }
}
