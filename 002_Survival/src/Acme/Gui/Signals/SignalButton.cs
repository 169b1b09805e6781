using System.Collections.Generic;
using Acme.Gui.Abstractions;
using UnityEngine;
using UnityEngine.UI;
using Zenject;

namespace Acme.Gui.Signals
{
    /// <summary>
    /// A button that sends a signal when clicked: Signal names it, PushData gives it its data (for the back
    /// signal, the window to go back from) and PopData ends the set-up. Bind hands out the button's click.
    /// </summary>
    public class SignalButton : MonoBehaviour
    {
        [Inject] private OnBack _onBack;

        private readonly Stack<object> _data = new Stack<object>();
        private string _signal;
        private object _sent;

        public SignalButton Signal(string signal)
        {
            _signal = signal;
            Bind<Button>().RemoveListener(Send);
            Bind<Button>().AddListener(Send);
            return this;
        }

        public SignalButton PushData(object data)
        {
            _data.Push(data);
            return this;
        }

        public SignalButton PopData()
        {
            _sent = _data.Count > 0 ? _data.Pop() : null;
            return this;
        }

        public Button.ButtonClickedEvent Bind<T>() where T : Button =>
            (GetComponent<T>() ?? (Button)gameObject.AddComponent<T>()).onClick;

        private void Send()
        {
            if (_signal == OnBack.Event)
                _onBack.Dispatch((_sent as OnBack.Data)?.Window.Name);
        }
    }
}
