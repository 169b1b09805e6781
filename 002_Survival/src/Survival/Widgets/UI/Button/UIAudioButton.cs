/*
 * A button that, on Click, plays an injected click sound and then invokes the stored callback. It
 * forwards pointer down and up to an optional press handler as true and false. Every Listen
 * overload replaces the click callback, but only the two-argument one sets the press handler, and
 * Unlisten clears both.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using Zenject;

namespace Survival.Widgets.UI.Button
{
    public class UIAudioButton : MonoBehaviour, IPointerDownHandler, IPointerUpHandler
    {
        [SerializeField]
        private AudioClip _onClickSound;
        private System.Action _callback;
        private System.Action<bool, PointerEventData> _press;

        [Inject]
        private Other.AudioPlayer _audioPlayer;
        
        public virtual void Listen(System.Action click) => _callback = click;
        public virtual void Listen(System.Action click, System.Action<bool, PointerEventData> press) => 
            (_callback, _press) = (click, press);
        

        /// <summary>
        /// The argument is captured when Listen is called, so each later click passes that same
        /// value.
        /// </summary>
        public virtual void Listen<T>(System.Action<T> click, T arg) => _callback = () => click(arg);

        public virtual void Unlisten() => (_callback, _press) = (null, null);

        public void Click()
        {
            // Unity's object truth test skips the sound when no clip is assigned.
            if (_onClickSound)
                _audioPlayer.Play(_onClickSound);
            _callback?.Invoke();
        }

        public void OnPointerDown(PointerEventData eventData) => _press?.Invoke(true, eventData);

        public void OnPointerUp(PointerEventData eventData) => _press?.Invoke(false, eventData);
    }
}
