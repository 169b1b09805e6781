/*
 * Flashes a CanvasGroup to a given alpha, then after half a second fades it back over half a
 * second to the alpha it had before the flash.
 */
using DG.Tweening;
using UnityEngine;

namespace Survival.Widgets.UI
{
    [RequireComponent(typeof(CanvasGroup))]
    public class UIAlphaDecaying : MonoBehaviour
    {
        private CanvasGroup _widget;
        private Sequence _sequence;

        private void Awake()
        {
            _widget = GetComponent<CanvasGroup>();
            
        }

        public void Act(float amount)
        {
            // Finishing the last fade first puts alpha at its resting value, so a quick second hit
            // fades back to that value and not to a mid-fade alpha.
            _sequence.Complete();
            var remainder = _widget.alpha;
            _widget.alpha = amount;
            _sequence = DOTween.Sequence();
            _sequence.Append(_widget.DOFade(remainder, 0.5f).SetDelay(0.5f));
        }
    }
}
