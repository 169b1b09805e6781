using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace AssetBundleLoader.Old
{
    public enum PopupState { None, NetworkError }

    /// <summary>
    /// The splash's popup on top; a popup asked for while another is up waits in its queue.
    /// </summary>
    public class UIWindowsOpener
    {
        public static UIWindowsOpener Instance { get; } = new UIWindowsOpener();

        public object CurrentState { get; internal set; }

        public void ShowPopup<T>(PopupState state, NetworkErrorPopup.PopupData data) where T : NetworkErrorPopup, new()
        {
            var popup = new T { id = state };
            popup.ProceedPopup(data);
            CurrentState = popup;
        }
    }

    /// <summary>
    /// The popup of a failed connection: retry, or exit where it shows that button.
    /// </summary>
    public class NetworkErrorPopup
    {
        public class PopupData
        {
            public Action OnRetry;
            public Action OnExit;
            public bool ShowExitButton;
        }

        private readonly Queue<(PopupState, PopupData)> _queue = new Queue<(PopupState, PopupData)>();

        public PopupState id { get; internal set; }

        public PopupData Data { get; private set; }

        public bool TryGetPopup(out NetworkErrorPopup popup)
        {
            popup = this;
            return Data != null;
        }

        public void ProceedPopup(PopupData data) => Data = data;

        public void EnqueuePopup(PopupState state, PopupData data) => _queue.Enqueue((state, data));

        /// <summary>
        /// Closes the popup; the next one waiting shows in its place when the flag says so.
        /// </summary>
        public void HidePopup(bool next)
        {
            if (next && _queue.Count > 0)
            {
                (id, Data) = _queue.Dequeue();
                return;
            }
            Data = null;
            if (UIWindowsOpener.Instance.CurrentState == this)
                UIWindowsOpener.Instance.CurrentState = null;
        }
    }

    /// <summary>
    /// The loading screen's bar.
    /// </summary>
    public class UILoadingBar : MonoBehaviour
    {
        [SerializeField] private Slider _bar;

        public void ResetProgress() => SetProgress(0f);

        public void SetProgress(float amount) => _bar.value = amount;

        public void OnLoadComplete() => SetProgress(1f);
    }
}
