/*
 * Turns raw noise and anxiety values from NoiseManager into calls on NoiseIndicatorView. It
 * divides them by the NoiseSettings maxima, toggles panel visibility and arrows, and starts the
 * popping and blink animations. It also records the player-out-of-raft event, subscribing in
 * Attach and unsubscribing in Dispose.
 */
using System;
using DefaultNamespace.Noise.Data;
using DefaultNamespace.Survival.AdditionalPanel;
using Survival;
using Survival.Signals;
using UnityEngine;
using Zenject;

namespace DefaultNamespace.Noise.Indicator
{
    public class NoiseIndicatorManager : AbstractPanelManager, IDisposable
    {
        private readonly NoiseIndicatorView _view;
        private readonly PlayerOutRaft _playerOutRaft;
        private readonly NoiseSettings _noiseSettings;
        
        private bool _isPlayerOutRaft = false;
        private bool _isShowEndAnimation = false;
        
        public override void Attach(Transform parent)
        {
            base.Attach(parent);
            // Removed again in Dispose, so Attach has to run before Dispose for the pair to
            // balance.
            _playerOutRaft.Event += PlayerOutRaft;
        }

        private void PlayerOutRaft(bool isPlayerOutRaft)
        {
            _isPlayerOutRaft = isPlayerOutRaft;
        }

        public void ShowIndicator(bool isAnxietyNotZero)
        {
            _view.Show(isAnxietyNotZero);
        }

        public override string Uid => null;

        public override void Listen()
        {
            
        }

        public void Dispose()
        {
            _playerOutRaft.Event -= PlayerOutRaft;
        }

        public void ShowNoise(float currentNoise)
        {
            // Only a value exactly equal to Step starts the popping animation.
            bool isFirstNoise = currentNoise == _noiseSettings.Step;
            if (isFirstNoise)
            {
                _view.ShowEndAnimation(isFirstNoise);
            }

            bool isNotMax = currentNoise < _noiseSettings.MaxNoise;
            // With MaxNoise 100 and noise 30, the bars get 0.3.
            float result = currentNoise / _noiseSettings.MaxNoise;

            // Zero noise leaves the bars as they are.
            bool isNotFirst = currentNoise != 0;
            
            // Blink is cleared on every call and set again only below.
            _view.ShowChunyaBlink(false);

            if (isNotMax && isNotFirst)
                _view.ShowNoise(result);

            bool isMax = currentNoise >= _noiseSettings.MaxNoise;

            // _isShowEndAnimation is never reset, so the blink starts only the first time max is
            // reached in this manager's lifetime.
            if (isMax && _isShowEndAnimation == false)
            {
                _view.ShowChunyaBlink(true);
                _isShowEndAnimation = true;
            }
        }

        public void ShowAnxiety(float currentAnxiety)
        {
            // Not clamped here; anxiety above MaxAnxiety gives a fraction over 1.
            float result = currentAnxiety / _noiseSettings.MaxAnxiety;

            _view.ShowAnxiety(result);
        }

        public void ShowArrows(bool isShow)
        {
            _view.ShowArrows(isShow);
        }
    }
}
