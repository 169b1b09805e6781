using System;
using System.Collections.Generic;
using UnityEngine.Events;

namespace InteractableInterface
{
    /// <summary>
    /// Joins a button's click to a handler with its index: Accept adds it, Drop (from any visitor of the
    /// same click, handler and index) takes it off.
    /// </summary>
    public class InterfaceVisitor
    {
        private static readonly Dictionary<(UnityEvent, Action<int>, int), UnityAction> Accepted = new Dictionary<(UnityEvent, Action<int>, int), UnityAction>();
        private readonly (UnityEvent Click, Action<int> Handler, int Index) _key;

        public InterfaceVisitor(UnityEvent click, Action<int> handler, int index)
        {
            _key = (click, handler, index);
        }

        public void Accept()
        {
            Drop();
            UnityAction action = () => _key.Handler(_key.Index);
            Accepted[_key] = action;
            _key.Click.AddListener(action);
        }

        public void Drop()
        {
            if (Accepted.Remove(_key, out var action))
                _key.Click.RemoveListener(action);
        }
    }
}
