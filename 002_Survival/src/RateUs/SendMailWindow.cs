/*
 * Feedback window prefab. Listen wires the close and send buttons, gives each check button a
 * callback with its own index, clears the input and attaches the text listener. SetVariant shows a
 * check state by index, and Unlisten removes all of them.
 */
using System;
using Survival.Views.UIView;
using Survival.Widgets.UI.Button;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.Networking;
using UnityEngine.UI;

namespace RateUs
{
    public class SendMailWindow : SlidingWindowPrefab
    {
        [SerializeField] UISimpleButton _closeButton;
        [SerializeField] UISimpleButton _sendButton;
        [SerializeField] UICheckButton[] _variants;
        [SerializeField] InputField _input;

        public void Listen(Action onSend, Action<int> onVariants, UnityAction<string> onInputChanged, Action onClose)
        {
            _closeButton.Listen(onClose);
            _sendButton.Listen(onSend);
            for (int i = 0; i < _variants.Length; i++)
            {
                // A for-loop variable is shared by every iteration, so without this copy each
                // lambda would report _variants.Length, for example 5 with five buttons.
                int j  = i;
                _variants[i].Listen(()=>onVariants(j));
            }
            // The input is cleared before the listener is added, so the reset does not reach
            // onInputChanged.
            _input.text = "";
            _input.onValueChanged.AddListener(onInputChanged);
        }

        public void SetVariant(int index, bool state)
        {
            _variants[index].SetCheckImage(state);
        }

        public override void Unlisten()
        {
            _closeButton.Unlisten();
            _sendButton.Unlisten();
            for (int i = 0; i < _variants.Length; i++)
                _variants[i].Unlisten();
            // This drops only listeners added at runtime, which includes the one added in Listen.
            _input.onValueChanged.RemoveAllListeners();
        }
    }
}
