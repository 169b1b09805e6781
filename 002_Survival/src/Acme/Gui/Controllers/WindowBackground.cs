using System;
using System.Collections.Generic;
using Acme.Signals;

namespace Acme.Gui.Controllers
{
    /// <summary>
    /// The shade behind windows. Show hands back what hides it again; OnClick(action) listens to a
    /// tap on it and hands back what stops listening, OnClick() what stops every listener.
    /// </summary>
    public class WindowBackground
    {
        private readonly List<Action> _onClick = new List<Action>();

        public bool IsShown { get; private set; }

        public IDisposable Show()
        {
            IsShown = true;
            return new SignalSubscription(Hide);
        }

        public void Hide()
        {
            IsShown = false;
        }

        public IDisposable OnClick(Action action)
        {
            if (action != null && !_onClick.Contains(action))
                _onClick.Add(action);
            return new SignalSubscription(() => _onClick.Remove(action));
        }

        public IDisposable OnClick()
        {
            return new SignalSubscription(_onClick.Clear);
        }

        /// <summary>
        /// A tap on the shade.
        /// </summary>
        public void Click()
        {
            foreach (var action in _onClick.ToArray())
                action();
        }
    }
}
