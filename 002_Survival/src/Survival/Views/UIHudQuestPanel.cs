/*
 * Shows quest entries in a fixed pool of buttons. Each new quest takes a hidden button, which is
 * later found again by uid for highlighting, shading or removal. The panel object stays shown
 * while any button is active.
 */
using System;
using System.Linq;
using Acme.Gui.Abstractions;
using Survival.Widgets;
using UnityEngine;

namespace Survival.Views
{
    public class UIHudQuestPanel : AbstractPanel
    {
        [SerializeField]
        private UIQuestButton[] _buttons;

        private System.Action _onActive;

        /// <summary>
        /// Takes the first inactive button; if every button is in use, First throws
        /// InvalidOperationException.
        /// </summary>
        public void Add(string uid, Sprite icon)
        {
            var button = _buttons.First(x => !x.gameObject.activeSelf);
            button.Initialize(uid, icon);

            gameObject.SetActive(true);
        }

        public void Show(string uid, Sprite icon)
        {
            Add(uid, icon);

            var button = _buttons.First(x => x.Uid == uid);
            button.Highlight(3);
        }

        public void Remove(string uid)
        {
            // As with every lookup by uid here, First throws if no button carries that uid.
            var button = _buttons.First(x => x.Uid == uid);
            button.gameObject.SetActive(false);

            var active = _buttons.Any(x => x.gameObject.activeSelf);
            gameObject.SetActive(active);
        }

        public void Highlight(string uid)
        {
            var button = _buttons.First(x => x.Uid == uid);
            button.Highlight();
        }

        public void Shade(string uid)
        {
            var button = _buttons.First(x => x.Uid == uid);
            button.Shade();
        }

        public void Listen(Action<string> onClick, Action onActive)
        {
            _onActive = onActive;

            foreach (var button in _buttons)
            {
                // The handler reads the button's Uid at click time, so a reused button reports
                // whatever uid it holds then.
                System.Action onButtonClick = delegate { onClick(button.Uid); };
                button.Listen(onButtonClick);
            }
        }

        public override void Unlisten()
        {
            foreach (var button in _buttons)
                button.Unlisten();

            _onActive = null;
        }

        /// <summary>
        /// Re-enabling the panel while any button is visible calls the onActive handler given to
        /// Listen.
        /// </summary>
        private void OnEnable()
        {
            if (_buttons.Any(x => x.gameObject.activeSelf))
                _onActive?.Invoke();
        }
    }
}
