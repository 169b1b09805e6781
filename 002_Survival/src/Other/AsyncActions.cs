/*
 * Runs registered callbacks on a frame cadence: Zenject calls Tick once per frame, which bumps a
 * shared frame counter and fires each action whose Frequency divides it, spending one of its
 * Quantity per firing; spent actions are dropped after each pass.
 */
using System;
using System.Collections.Generic;

namespace Other
{
    public class AsyncActions : Zenject.ITickable
    {
        public class AsyncAction
        {
            public Action Action;
            public int Quantity;
            public int Frequency;
        }

        private readonly List<AsyncAction> _actions = new List<AsyncAction>();
        private int _frame = 0;

        /// <summary>
        /// Add actions that will be executed peacefully
        /// </summary>
        /// <param name="asyncAction">
        /// will be executed at the desired frequency and only the set amount</param>
        public void Add(AsyncAction asyncAction)
        {
            _actions.Add(asyncAction);
        }

        public void Tick()
        {
            _frame++;
            Work();
        }

        private void Work()
        {
            // Count is read once, so an action added by a callback waits for the next tick; a
            // Frequency of 0 throws on the modulo.
            int count = _actions.Count;

            for (int i = 0; i < count; i++)
            {
                var action = _actions[i];

                if (_frame % action.Frequency == 0)
                {
                    action.Action?.Invoke();
                    action.Quantity--;
                }
            }

            _actions.RemoveAll(action => action.Quantity <= 0);

            // For a Frequency that divides 2520, e.g. 7 (2520 = 7 × 360), firings stay evenly
            // spaced across the wrap to 0.
            _frame %= 2520;
        }
    }
}
