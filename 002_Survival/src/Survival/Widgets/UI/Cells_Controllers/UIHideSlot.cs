/*
 * Animates a hide slot with DOTween (its vertical scale, its border's alpha, and the horizontal
 * scale of the image at child 0 of child 0) and swaps its border sprite.
 */
using Acme.Utils;
using Survival.Widgets.UI.Button;
using UnityEngine.UI;
using UnityEngine;
using DG.Tweening;

namespace Survival.Widgets.UI.Cells_Controllers
{
    public class UIHideSlot : UIUpgradableResultSlot
    {
        [SerializeField] private Image _border;

        /// <summary>
        /// The alpha argument is the target Y scale, reached linearly; 0 flattens the slot.
        /// </summary>
        public void SetAlpha(float duration, float alpha)
        {
            ((RectTransform)(transform)).DOScaleY(alpha, duration).SetEase(Ease.Linear);
        }

        public void SetAplhaBorder(float duration, float alpha)
        {
            _border.DOFade(alpha, duration);
        }

        public void ScaleImage(float duration, float scale)
        {
            ((RectTransform)(transform.GetChild(0).GetChild(0))).DOScaleX(scale, duration).SetEase(Ease.Linear);
        }

        public void SetBorder(string icon)
        {
            var sprite = Resources.Load<Sprite>($"CraftedItems/{icon}");

            // A missing sprite leaves the current border.
            if (sprite == null)
                return;

            _border.sprite = sprite;
        }
    }
}
