/*
 * Shows short event messages in a fading cloud while the island screen is active. Events, tool
 * breaks and language changes set the text. A coroutine chain fades two images in, writes the text
 * once the first fade ends, waits _duration and then calls Hide. Every path shares the current
 * message, the visible and pause flags and the two tweens, so a new event or a pause first hides
 * or stops what is showing. Hide fades out in two 0.3 s steps and ends in ClearMessage.
 * Subscriptions made in Awake are removed when the level unloads.
 */
using System;
using System.Collections;
using Acme.Gui.Signals;
using Acme.Localization.Controllers;
using Acme.Localization.Signals;
using DG.Tweening;
using Survival.Signals;
using Survival.Windows;
using Things.Models;
using UnityEngine;
using UnityEngine.UI;
using Zenject;

namespace Survival.Views.EventsMessage
{
    public partial class EventsMessageView : MonoBehaviour
    {
        [SerializeField] private Text _text1;
        [SerializeField] private Text _text2;
        [SerializeField] private CanvasGroup _canvasGroup;

        [Inject] private LocalizationManager _localizationManager;
        [Inject] private LocalizationSignal.OnLanguageChanged _languageChanged;
        [Inject] private Pause _onPause;
        [Inject] private LoadLevelManager.Signals.UnloadLevel _unloadLevel;
        [Inject] private ScreenStateChange _screenStateChange;

        /// <summary>
        /// Seconds the text stays up after the cloud appears. ApplyMessage sets it to 3 for an
        /// alert and 2 otherwise, and the parameterless Show and CoroutineAlert read it.
        /// </summary>
        private float _duration;
        /// <summary>
        /// Raw key and type of the message being shown. Null means there is nothing to show, and
        /// the show coroutine then ends at once.
        /// </summary>
        private Message _currentMessage;
        private ScreenState _currentScreenState;
        private Animator _animator;
        private Image _image1;
        private Image _image2;
        /// <summary>
        /// True from the start of a show until its last fade completes or ClearMessage runs. A new
        /// event or a resume checks it to decide whether to hide first.
        /// </summary>
        private bool _visible;
        private Tweener _hide;
        private Tweener _show;
        private bool _isPause;
        /// <summary>
        /// Broken tool whose name, when set, goes in the second text line instead of the message.
        /// </summary>
        private Item _item;

        public void ToolBroke(Item item)
        {
            _item = item;
            // Stops any running show so its later steps can't overwrite the panel, then resets the
            // panel before starting a two-second show whose end drops the item.
            StopAllCoroutines();
            ClearMessage();
            Show(2, () => { _item = null; });
        }

        private void Awake()
        {
            // The cloud images sit on the same objects as the two texts; the show and hide tweens
            // fade these images.
            _image1 = _text1.GetComponent<Image>();
            _image2 = _text2.GetComponent<Image>();
            OnLanguage();
            // The coroutine ends at once unless the screen is already the island and a message is
            // set.
            Show(2, () => { });
            _languageChanged.Handle(OnLanguage);
            // Dispose is itself the unload handler, so all four subscriptions are removed together
            // when the level unloads.
            _unloadLevel.Handle(Dispose);
            _onPause.Handle(OnPause);
            _screenStateChange.Handle(OnScreenStateChange);
        }

        private void Dispose()
        {
            _languageChanged.Remove(OnLanguage);
            _unloadLevel.Remove(Dispose);
            _onPause.Remove(OnPause);
            _screenStateChange.Remove(OnScreenStateChange);
        }

        private void OnLanguage()
        {
            // Before the first message is set there is nothing to re-localize.
            if (_currentMessage == null)
                return;

            // Re-localizing the stored key also resets _duration from the stored type.
            ApplyMessage(_currentMessage.Type, _currentMessage.Name);
        }

        private void OnScreenStateChange(ScreenState screenState)
        {
            _currentScreenState = screenState;
        }

        private void OnPause(bool cond)
        {
            _isPause = cond;

            if (_visible)
            {
                // Pausing while visible stops both tweens and drops the message; the panel's alpha
                // and texts stay as they are.
                if (_isPause)
                {
                    _show.Kill();
                    _hide.Kill();
                    _currentMessage = null;
                }
                else
                {
                    // Resuming while visible starts the 0.6 s hide and calls the parameterless
                    // Show by name 1.5 s later. That Show only starts if the game is still
                    // unpaused and on the island.
                    if (Hide())
                        Invoke("Show", 1.5f);
                }
            }
        }

        private void ClearMessage()
        {
            // Final step of Hide: empties both texts, makes the panel transparent and forgets the
            // message.
            _text1.text = "";
            _text2.text = "";
            _canvasGroup.alpha = 0;
            _visible = false;
            _currentMessage = null;
        }

        private void SetMessage(string name, EventMessageType type)
        {
            // A new holder is created only after ClearMessage or a pause has dropped the old one;
            // otherwise the existing holder is updated in place.
            if (_currentMessage == null)
            {
                _currentMessage = new Message
                {
                    Name = name,
                    Type = type
                };
            }
            else
            {
                _currentMessage.Name = name;
                _currentMessage.Type = type;
            }
        }

        private void OnEvent(string message, EventMessageType type)
        {
            // A visible message is faded out first and a new show is scheduled by name 1.5 s
            // later. Otherwise the show starts at once, unless paused.
            if (_visible)
            {
                if (Hide())
                    Invoke("Show", 1.5f);
            }
            else
            {
                if (!_isPause)
                    Show();
            }

            // ApplyMessage writes the localized text and the duration. SetMessage keeps the raw
            // key and type, which OnLanguage re-localizes and CoroutineAlert uses to spot a
            // replaced message.
            ApplyMessage(type, message);
            SetMessage(message, type);
        }

        /// <summary>
        /// Wraps text at about 30 characters: at each 30-character step it breaks at the last space
        /// at or before that index, adding a newline and a space. Example: 45 characters with
        /// spaces at 10 and 25 break once at 25, giving characters 0–24 and 26–44. Text with no
        /// space in its first 31 characters is not broken.
        /// </summary>
        private void SetText1(string text)
        {
            var len = 30;
            _text1.text = text;

            if (text.Length > len)
            {
                var len2 = 0;
                var str = "";
                var ind = text.LastIndexOf(' ', len);

                for (var i = len; i < text.Length && ind != -1; i += len)
                {
                    ind = text.LastIndexOf(' ', i);

                    // No space after the previous break within this step, so this step adds no
                    // break.
                    if (ind < len2)
                        continue;

                    str += text.Substring(len2, ind - len2) + "\n ";
                    len2 = ind + 1;
                }

                // Appends whatever follows the last break.
                str += text.Substring(len2, text.Length - len2);
                _text1.text = str;
            }
        }

        /// <summary>
        /// Wraps like SetText1 but breaks with a bare newline, and writes text of 30 characters or
        /// fewer unchanged.
        /// </summary>
        private void SetText2(string text)
        {
            var len = 30;

            if (text.Length > len)
            {
                var str = "";
                var len2 = 0;
                var ind = text.LastIndexOf(' ', len);

                for (var i = len; i < text.Length && ind != -1; i += len)
                {
                    ind = text.LastIndexOf(' ', i);

                    if (ind < len2)
                        continue;

                    str += text.Substring(len2, ind - len2) + "\n";
                    len2 = ind + 1;
                }

                str += text.Substring(len2, text.Length - len2);
                _text2.text = str;
            }
            else
            {
                _text2.text = text;
            }
        }

        private bool Show()
        {
            // Shows for the current _duration only when unpaused on the island, and returns
            // whether it started. The delayed Invoke calls land here.
            var show = !_isPause && (_currentScreenState == ScreenState.Island);
            if (show)
                Show(_duration, () => { });
            return show;
        }

        private void Show(float duration, Action onHide)
        {
            StartCoroutine(Coroutine(duration, onHide));
        }

        /// <summary>
        /// Runs one show. It resets the cloud and fades the first image to 0.7 over 0.7 s, then
        /// after a hold fades it out and calls onHide. Meanwhile the second image fades in and
        /// CoroutineAlert fills the text.
        /// </summary>
        private IEnumerator Coroutine(float duration, Action onHide)
        {
            if (!(_currentScreenState == ScreenState.Island))
                yield break;

            if (_currentMessage == null)
                yield break;

            // Name at the start of the show, so CoroutineAlert can tell whether the message was
            // replaced or cleared while it waited.
            var prev = _currentMessage.Name;

            _item = null;
            _text2.gameObject.SetActive(false);

            var animDuaration = 0.7f;
            // Extra hold before the first image fades out. For a duration of 2 it is 1.6 s, added
            // to a third of the animator state's length.
            var enDelay = duration / 1.25f;

            _canvasGroup.alpha = 1;
            _image1.color = new Color(1, 1, 1, 0);
            _image2.color = new Color(1, 1, 1, 0);

            _visible = true;
            // Any earlier show tween is stopped so only this one drives the first image.
            _show?.Kill();

            _show = _image1.DOFade(0.7f, animDuaration)
                .OnStart(() => { _animator.SetTrigger("appearance"); })
                .OnComplete(() =>
                {
                    _image1.DOFade(0f, animDuaration / 3)
                        .OnStart(() => { _animator.SetTrigger("disappearance"); })
                        .SetDelay((_animator.GetCurrentAnimatorStateInfo(0).length / 3) + enDelay)
                        .OnComplete(() =>
                        {
                            onHide();
                            _visible = false;
                        });
                });

            // The second image starts fading in a quarter second after the first.
            yield return new WaitForSeconds(.25f);

            _image2.DOFade(1, animDuaration);

            yield return StartCoroutine(CoroutineAlert(duration, prev));
        }

        private IEnumerator CoroutineAlert(float duration, string prev)
        {
            // Waits a third of the current animator state, and stops if the screen has left the
            // island meanwhile.
            yield return new WaitForSeconds(_animator.GetCurrentAnimatorStateInfo(0).length / 3);

            if (!(_currentScreenState == ScreenState.Island))
                yield break;

            // Text is written only after the 0.7 s appear fade has finished.
            while (_show.IsPlaying())
            {
                yield return null;
            }

            if (_currentMessage == null || prev != _currentMessage.Name)
            {
                yield break;
            }

            var text = _currentMessage.Name;
            SetText1(text);
            SetText2("");

            // A broken tool shows its name in the second line with the first line emptied.
            // Otherwise the stored message name goes in the first line.
            if (_item != null)
            {
                SetText2(_item.Name);
                _text2.gameObject.SetActive(true);
                SetText1("");
            }
            else
            {
                _text2.gameObject.SetActive(false);
                SetText1(text);
                SetText2("");
            }

            // Holds the text for _duration seconds, then starts the fade out.
            yield return new WaitForSeconds(_duration);

            Hide();
        }

        private bool Hide()
        {
            // When not visible it does nothing and returns false, so callers schedule a re-show
            // only if a hide actually started.
            var hide = _visible;

            if (hide)
            {
                _show.Kill();
                _hide?.Kill();
                _item = null;
                _text2.gameObject.SetActive(false);

                // Fades the first image out over 0.3 s, then the second over 0.3 s, then clears.
                // That is about 0.6 s in all, inside the 1.5 s re-show delay.
                _hide = _image1.DOFade(0f, 0.3f)
                    .OnStart(() => { _animator.SetTrigger("exitCloud"); })
                    .OnComplete(() =>
                    {
                        _image2.DOFade(0f, 0.3f)
                            .OnComplete(ClearMessage);
                    });
            }

            return hide;
        }

        /// <summary>
        /// Mutable holder of the raw key and type of the current message.
        /// </summary>
        private class Message
        {
            public string Name;
            public EventMessageType Type;
        }

        /// <summary>
        /// Shows the message in the current language; an alert stays longer than the other kinds.
        /// </summary>
        private void ApplyMessage(EventMessageType type, string message)
        {
            _duration = type == EventMessageType.Alert ? 3f : 2f;
            SetText1(_localizationManager.Localize(message));
        }
    }
}
