using System;
using System.Collections.Generic;
using Survival.Signals;

namespace Construct.Replace.Signals
{
    public partial class ReplaceSignals
    {
        /// <summary>
        /// Replace mode starts; the flag tells whether it starts with an object already chosen.
        /// Listeners that don't need the flag subscribe with a plain action.
        /// </summary>
        public class Init : Signal<bool>
        {
            private readonly Dictionary<Action, Action<bool>> _plain = new Dictionary<Action, Action<bool>>();

            public void AddListener(Action listener)
            {
                if (_plain.ContainsKey(listener))
                    return;
                Action<bool> wrapped = _ => listener();
                _plain[listener] = wrapped;
                Listen(wrapped);
            }

            public void RemoveListener(Action listener)
            {
                if (_plain.Remove(listener, out var wrapped))
                    Unlisten(wrapped);
            }
        }
    }
}
