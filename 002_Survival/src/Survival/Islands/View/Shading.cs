/*
 * Fades a UI Image's alpha toward an end value over several frames and then calls a one-shot
 * callback. Start caches the Image. ShowFromDark and ShowFromLight set the direction, the rate and
 * the end value, and Update moves the alpha each frame until it crosses the end value, when
 * EndShading stops the fade. Update rereads the Image's alpha every frame, so BlackScreen or
 * SetDim also change a running fade.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

namespace Survival.Islands.View
{
    public class Shading : MonoBehaviour
    {
        private Action _action;
        private Image _image;
        private bool _isDown;
        private float _alpha;
        /// <summary>
        /// Alpha change per second: positive when fading up and negative when fading down.
        /// </summary>
        private float _time;
        /// <summary>
        /// Alpha value at which the running fade ends.
        /// </summary>
        private float _timeToEnd;
        private bool _isUp;
        private void Start()
        {
            _image = GetComponent<Image>();
            _alpha = _image.color.a;
        }
        public void ShowFromDark(Action action, float time)
        {
            _action = action;
            // Example: with time 0.3 and a starting alpha of 0.5, the end value is 0.7 and the
            // rate is 0.15 per second, so the fade takes about 1.3 seconds. A starting alpha of 0
            // gives a rate of 0, so the alpha does not move.
            _timeToEnd = 1 - time;
            ShowInit();
            ShowUp(time);
        }
        public void ShowFromLight(Action action, float time)
        {
            _action = action;
            _timeToEnd = 0;
            ShowInit();
            ShowDown(time);
        }
        private void ShowUp(float time)
        {
            _isUp = true;
            _isDown = false;
            _time = _alpha * time;
        }
        private void ShowDown(float time)
        {
            _isDown = true;
            _isUp = false;
            _time = (_alpha * time) * -1;
        }
        private void Update()
        {
            if (_isDown)
            {
                _alpha = _image.color.a;
                _alpha += _time * Time.deltaTime;
                _image.color = new Color(_image.color.r, _image.color.g, _image.color.b, _alpha);

                if (_alpha <= _timeToEnd)
                    EndShading();
            }
            if (_isUp)
            {
                _alpha = _image.color.a;
                _alpha += _time * Time.deltaTime;
                _image.color = new Color(_image.color.r, _image.color.g, _image.color.b, _alpha);
                if (_alpha >= _timeToEnd)
                    EndShading();
            }
        }

        private void ShowInit()
        {
            _alpha = _image.color.a;
        }

        private void EndShading()
        {
            // The flags are cleared before the callback runs, so the callback can start another
            // fade.
            _isUp = false;
            _isDown = false;
            _action?.Invoke();
        }

        public void BlackScreen()
        {
            _image.color = new Color(_image.color.r, _image.color.g, _image.color.b, 1);
        }

        /// <summary>
        /// Dims the screen to the given alpha at once.
        /// </summary>
        public void SetDim(float alpha)
        {
            var image = GetComponent<Image>();
            image.color = new Color(image.color.r, image.color.g, image.color.b, alpha);
        }
    }
}
