using System;
using UnityEngine;

namespace Acme.Windows
{
    /// <summary>
    /// The framework's message dialog: an error, a yes/no question or a note, each with its title and
    /// text; the one shown waits for its answer.
    /// </summary>
    public class Dialog
    {
        public static Dialog Instance { get; } = new Dialog();

        public string Title { get; private set; }
        public string Text { get; private set; }
        private Action<bool> _onAnswer;

        public void ShowError(string title, string text, Action<bool> onClose) => Show(title, text, onClose);

        public void ShowYesNo(string title, string text, Action onYes) => Show(title, text, yes => { if (yes) onYes?.Invoke(); });

        public void ShowInfo(string title, string text, Action ok = null) => Show(title, text, _ => ok?.Invoke());

        /// <summary>
        /// The player's answer to the dialog shown; it closes.
        /// </summary>
        public void Answer(bool yes)
        {
            var onAnswer = _onAnswer;
            _onAnswer = null;
            Title = Text = null;
            onAnswer?.Invoke(yes);
        }

        private void Show(string title, string text, Action<bool> onAnswer)
        {
            Title = title;
            Text = text;
            _onAnswer = onAnswer;
            Debug.Log($"{title}: {text}");
        }
    }
}
