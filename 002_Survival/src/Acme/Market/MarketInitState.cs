using System;
using System.Collections.Generic;

namespace Acme.Market
{
    /// <summary>
    /// The market's start: the callbacks given to MarketController.Init wait here until Proceed
    /// runs them, each once, with true: the store client is there to ask.
    /// </summary>
    public class MarketInitState
    {
        private readonly List<Action<bool>> _waiting = new List<Action<bool>>();

        public void Add(Action<bool> onInit)
        {
            _waiting.Add(onInit);
        }

        public void Proceed()
        {
            var waiting = _waiting.ToArray();
            _waiting.Clear();
            foreach (var onInit in waiting)
                onInit?.Invoke(true);
        }
    }
}
