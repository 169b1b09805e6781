/*
 * Shows the remaining seconds of a persisted stop timer for its uid and hides its visible object
 * while no timer runs. State is read from the injected IStopTimers in Awake and then every frame
 * in Update. Text refreshes are held to about one per second.
 */
using UnityEngine;
using UnityEngine.UI;
using Zenject;

namespace DefaultNamespace.AdvancedShop.AdvanceShopPanel.AdditionalPrefabs
{
    public class StopTimerComponent : MonoBehaviour
    {
        [SerializeField] private string _uid;
        [SerializeField] private GameObject _visibleObjectForTimer;
        private Text _text;
        /// <summary>
        /// Seconds left before the next throttled refresh, counted down by frame time.
        /// </summary>
        private float _delay;
        [Inject] private IStopTimers _stopTimers;

        public void SetUid(string uid) => _uid = uid;

        private void Awake()
        {
            _text = GetComponentInChildren<Text>();
            Show(IsTimerActive());
        }

        private bool IsTimerActive()
        {
            if (_stopTimers.IsStart(_uid))
            {
                var difference = _stopTimers.GetCurrentTime(_uid);

                // An expired timer is started again with a fresh duration, and the view stays
                // hidden this frame.
                if (difference <= 0)
                {
                    _stopTimers.Start(_uid);
                    return false;
                }

                // The remaining time is in seconds. For example, 6700 is shown as "6700s.".
                _text.text =  (difference) + "s.";
                return true;
            }

            return false;
        }

        private void Update()
        {
            var isTimerActive = IsTimerActive();
            Show(isTimerActive);
            
            if (isTimerActive == false)
            {
                return;
            }
            
            // With _delay at 0.3 and frames of 0.1 s, three frames pass before the text is read
            // again and _delay is reset to 1.
            if (_delay > 0)
            {
                _delay -= Time.deltaTime;
                return;
            }

            _delay = 1;

            var difference = _stopTimers.GetCurrentTime(_uid);

            if (difference <= 0)
            {
                Show(false);
            }
            else
            {
                _text.text = (difference) + "s.";
            }
        }

        private void Show(bool isShow) => _visibleObjectForTimer.SetActive(isShow);
    }
}
