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
            StartCoroutine(DoProgress(delay));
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

        private Tween _fill;

        /// <summary>
        /// Whether no fill is running (the ring is ready).
        /// </summary>
        public bool IsComplete => _fill == null || !_fill.IsActive();

        /// <summary>
        /// Fills the ring from empty over that many seconds.
        /// </summary>
        public void SetTime(float time)
        {
            _fill?.Kill();
            _image.fillAmount = 0;
            _fill = _image.DOFillAmount(1, time).SetEase(Ease.Linear);
        }

        /// <summary>
        /// Stops any fill and empties the ring.
        /// </summary>
        public void Restart()
        {
            _fill?.Kill();
            _fill = null;
            OnDisable();
        }

        public void Show() => gameObject.SetActive(true);

        public void Hide() => gameObject.SetActive(false);

        public bool IsActive() => isActiveAndEnabled;

        /// <summary>
        /// How full the ring is, from 0 to 1.
        /// </summary>
        public float Progress
        {
            get => _image.fillAmount;
            set => _image.fillAmount = value;
        }
    }
}
