using System.Collections;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

namespace Survival.Widgets.UI
{
    public class UIRoundProgressBar : MonoBehaviour
    {
        [SerializeField] private Image _image;

        private void Start()
        {
            _image.fillAmount = 0;
        }

        public void StartProgress(float delay)
        {
        }

        private IEnumerator DoProgress(float delay)
        {
            yield return new WaitForSeconds(delay);
            _image.DOFillAmount(1, 0.5f).SetEase(Ease.Linear);
        }

        /// <summary>
        /// Disabling kills tweens on this transform, stops coroutines and resets the fill to zero,
        /// so the next show starts empty.
        /// </summary>
        private void OnDisable()
        {
            transform.DOKill();
            StopAllCoroutines();
            _image.fillAmount = 0;
        }
    }
}
