/*
 * Drives the feedback window. Toggling a variant flips its flag in _states and updates its check
 * mark. Typing in the input sets the flag at index 4 whenever the text is not empty. Send starts a
 * coroutine on UnityHelper that posts the five answers to a web form, and then the window closes.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using Acme.Gui.Abstractions;
using Acme.Gui.Signals;
using Other;
using UnityEngine;

namespace RateUs
{
    public class SendMailManager : AbstractWindowManager
    {
        readonly SendMailWindow _view;
        readonly UnityHelper _helper;
        readonly OnBack _onBack;
        /// <summary>
        /// Upload reads indices 0 to 4, so this list must hold at least five flags. Variant buttons
        /// index into it by their position in the window.
        /// </summary>
        readonly List<bool> _states;
        const int INDEX_OTHER = 4;

        string _otherString;

        public override void Listen()
        {
            _view.Listen(OnSend, OnVariant, OnInputChanged, OnClose);
            _onBack.Add(OnClose);
        }

        void OnClose()
        {
            _onBack.Remove(OnClose);
            _view.Return();
        }

        void OnVariant(int index)
        {
            _states[index] = !_states[index];
            _view.SetVariant(index, _states[index]);
        }

        void OnInputChanged(string txt)
        {
            // Null or empty text clears the flag. For example, typing "a" and then deleting it
            // leaves false, so "..." is sent in place of the text.
            _states[INDEX_OTHER] = !string.IsNullOrEmpty(txt);
            _view.SetVariant(INDEX_OTHER, _states[INDEX_OTHER]);
            _otherString = txt;
        }

        void OnSend()
        {
            // Send only starts the coroutine, so the window closes without waiting for the upload
            // to finish.
            Send();
            OnClose();
        }

        void Send()
        {
            _helper.StartCoroutine(Upload());
        }

        /// <summary>
        /// Every answer is carried in the query string and the posted WWWForm is empty. Only the
        /// typed text goes through Uri.EscapeDataString.
        /// </summary>
        IEnumerator Upload()
        {
            StringBuilder urlAddress = new StringBuilder("https://docs.google.com/forms/d/e/FORM_ID/formResponse?");
            urlAddress.Append("entry.2033359806").Append("=").Append(BoolToString(_states[0]));
            urlAddress.Append("&");
            urlAddress.Append("entry.1028099002").Append("=").Append(BoolToString(_states[1]));
            urlAddress.Append("&");
            urlAddress.Append("entry.134075738").Append("=").Append(BoolToString(_states[2]));
            urlAddress.Append("&");
            urlAddress.Append("entry.288042070").Append("=").Append(BoolToString(_states[3]));
            urlAddress.Append("&");
            if (_states[INDEX_OTHER])
            {
                urlAddress.Append("entry.487438631").Append("=").Append(Uri.EscapeDataString(_otherString ?? string.Empty));
            }
            else
            {
                urlAddress.Append("entry.487438631").Append("=").Append("...");
            }
            WWWForm form = new WWWForm();
            // The using block disposes the request once SendWebRequest has finished.
            using (var www = UnityEngine.Networking.UnityWebRequest.Post(urlAddress.ToString(), form))
            {
                yield return www.SendWebRequest();
            }
        }

        /// <summary>
        /// Maps each flag to one of two fixed answer texts.
        /// </summary>
        string BoolToString(bool value)
        {
            return value ? "Reached the maximum level" : "Free version where some levels are blocked";
        }
    }
}
