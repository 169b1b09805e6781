using UnityEngine;
using UnityEngine.UI;

namespace Survival.Widgets.UI.Button
{
    /// <summary>
    /// Button locked behind a countdown of _timer seconds. It unlocks once, a tap then running the
    /// listener its panel set, and after that stays unlocked.
    /// </summary>
    public class ButtonWithWaitTimer : UISimpleButton
    {
        [SerializeField] private int _timer;

        [SerializeField] private GameObject _enabledState;
        [SerializeField] private GameObject _disabledState;
        [SerializeField] private Text _timerText;

        private bool _enabled;
        private float _timerCounter;
        private int _pauseUpdate;

        protected override void Click()
        {
            // _pauseUpdate equal to 1 means the countdown has finished.
            if (_pauseUpdate != 1)
                return;

            base.Click();
        }

        private void SetTimer()
        {
            _timerCounter = _timer;

            _enabledState.SetActive(false);
            _disabledState.SetActive(true);
            SetType(0);

            // The Invoke is a backup that ends the countdown even if Update stops ticking, for
            // example while the object is inactive.
            Invoke("Show", _timer);
        }

        private void Update()
        {
            if (_timerCounter > 0 && _pauseUpdate != 1)
            {
                _timerCounter -= Time.deltaTime;

                var timeSpan = System.TimeSpan.FromSeconds(_timerCounter);
                // Only minutes and seconds are shown, so 3725 seconds would display as "02:05".
                var timeText = string.Format("{0:00}:{1:00}", timeSpan.Minutes, timeSpan.Seconds);

                _timerText.text = timeText;
            }
            else
            {
                // Unlock runs once, and _pauseUpdate = 1 keeps it from repeating every frame.
                if (_pauseUpdate != 1)
                {
                    SetType(-1);

                    _enabledState.SetActive(true);
                    _disabledState.SetActive(false);

                    _pauseUpdate = 1;
                }
            }
        }

        private void Show()
        {
            // Show ends the countdown first, so the Update it calls runs the unlock if it has not run yet.
            _timerCounter = 0;
            Update();
        }

        /// <summary>
        /// The countdown starts again (the button locked until it ends), or stops with the button open.
        /// </summary>
        public void StartCooldown()
        {
            _pauseUpdate = 0;
            SetTimer();
        }

        public void StopCooldown()
        {
            CancelInvoke(nameof(Show));
            _timerCounter = 0;
        }
    }
}
