/*
 * Lets listeners that ignore the description join the signal. Each plain action is wrapped once in
 * an Action<BaseObjectDescription>, and the wrapper is kept in _plain so the same action can later
 * find and unlisten it.
 */
using System;
using System.Collections.Generic;
using InteractableDescription.Test;
using Survival.Signals;

namespace InteractableDescription.Signals
{
    /// <summary>
    /// An object's description is hidden. Listeners that don't need the object subscribe with a
    /// plain action.
    /// </summary>
    public class DescriptionHide : Signal<BaseObjectDescription>
    {
        private readonly Dictionary<Action, Action<BaseObjectDescription>> _plain = new Dictionary<Action, Action<BaseObjectDescription>>();

        public void Listen(Action listener)
        {
            // Listening again with the same action does nothing, so a single Unsubscribe always
            // removes it.
            if (_plain.ContainsKey(listener))
                return;
            Action<BaseObjectDescription> wrapped = _ => listener();
            _plain[listener] = wrapped;
            Listen(wrapped);
        }

        public void Unsubscribe(Action<BaseObjectDescription> listener) => Unlisten(listener);

        public void Unsubscribe(Action listener)
        {
            // An action never listened, or already removed, leaves the signal unchanged.
            if (_plain.Remove(listener, out var wrapped))
                Unlisten(wrapped);
        }
    }
}
