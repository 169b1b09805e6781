/*
 * Shows the study timer, the gold and video speed-up buttons, and a cooldown that hides the gold
 * button for a fixed time. Listen stores the time provider, and Update does nothing until it is
 * set. StartDisableTimer records an absolute deadline and shows the cooldown object. While that
 * object stays active, Update polls every frame and writes the remaining time. Once the deadline
 * passes, it shows both speed-up buttons again and hides the cooldown.
 */
using System;
using Survival.Widgets.UI.Button;
using UnityEngine;
using UnityEngine.UI;

namespace Survival.Views.Panels
{
    public class CraftStudiedStudyInProgressSubPanel : MonoBehaviour
    {
        [SerializeField] private Text _timer;
        [SerializeField] private Text _speedUpForGoldCost;
        [SerializeField] private Text _speedUpForVideoCost;
        [SerializeField] private UISimpleButton _speedUpForVideo;
        [SerializeField] private UISimpleButton _speedUpForGold;
        [SerializeField] private GameObject _disableSpeedUp;
        [SerializeField] private Text _disableTimerText;
        
        /// <summary>
        /// Length of the speed-up cooldown started by StartDisableTimer, converted to ticks before
        /// use.
        /// </summary>
        private const int DISABLE_SECONDS = 15;
        /// <summary>
        /// Set shows the video button only when timer is at least this value: 19 hides it, 20 shows
        /// it.
        /// </summary>
        private const int MIN_SECONDS_FOR_VIDEOBUTTON = 20;
        
        /// <summary>
        /// Absolute deadline in time-provider ticks. Update compares it against the current time
        /// rather than counting down.
        /// </summary>
        private long _disableTimerCounter;
        private int _remainingTime;
        private Spreadsheets.Time.BaseTimeProvider _timeProvider;
        
        public void Listen(Action onSpeedUpForGold, Action onSpeedUpForVideo, Action onStudyComplete, Spreadsheets.Time.BaseTimeProvider timeProvider)
        {
            _speedUpForGold.Listen(onSpeedUpForGold);
            _speedUpForVideo.Listen(onSpeedUpForVideo);

            _timeProvider = timeProvider;
        }

        /// <summary>
        /// Uses _timeProvider, so Listen must run first or this throws a NullReferenceException.
        /// </summary>
        public void StartDisableTimer()
        {
            _speedUpForGold.gameObject.SetActive(false);
            _disableSpeedUp.SetActive(true);
            
            _disableTimerCounter = _timeProvider.GetTime() + Spreadsheets.Time.TimeProvider.GetTicksForSeconds(DISABLE_SECONDS);
        }
        
        public void Unlisten()
        {
            _speedUpForGold.Unlisten();
            _speedUpForVideo.Unlisten();
        }

        public void ShowVideoSpeedupButton(bool show)
        {
            _speedUpForVideo.gameObject.SetActive(show);
        }
        
        public void SetDisableTimer(string time)
        {
            _disableTimerText.text = time;
        }

        public void Set(int timer, int cost, string time)
        {
            _remainingTime = timer;
            _speedUpForGoldCost.text = cost.ToString();
            _speedUpForVideoCost.text = cost.ToString();
            _timer.text = time;
            
            _speedUpForVideo.gameObject.SetActive((timer >= MIN_SECONDS_FOR_VIDEOBUTTON));
        }

        private void Update()
        {
            if (_timeProvider == null) { return; }

            // The active state of _disableSpeedUp serves as the cooldown flag. Deactivating it
            // elsewhere stops the countdown without showing the buttons again.
            if (_disableSpeedUp.activeSelf)
            {
                long remainigTime = _disableTimerCounter - _timeProvider.GetTime();
                
                if (remainigTime <= 0)
                {
                    // When the cooldown ends, the video button is shown here without the threshold
                    // check that Set applies.
                    _speedUpForGold.gameObject.SetActive(true);
                    _speedUpForVideo.gameObject.SetActive(true);
                    _disableSpeedUp.SetActive(false);
                }
                else
                {
                    _disableTimerText.text = Spreadsheets.Time.TimeProvider.GetStringForTicks(remainigTime);
                }
            }
        }
    }
}
