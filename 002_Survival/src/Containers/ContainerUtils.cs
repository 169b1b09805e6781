using System;
using System.Collections.Generic;
using Containers.Models;
using DG.Tweening;

namespace Containers
{
    public static class ContainerUtils
    {
        /// <summary>
        /// Keeps a laid-out container fresh: when its storage changes, the callback runs after the delay.
        /// </summary>
        public static Refresher RefreshingContainer(float delay, UIContainerRectEntity container, bool withPrefab) =>
            new Refresher(delay, container);

        /// <summary>
        /// One action that runs the first, then the second.
        /// </summary>
        public static Action Invoke(Action first, Action second) => () =>
        {
            first?.Invoke();
            second?.Invoke();
        };

        /// <summary>
        /// Counts the cell's thing in (by uid).
        /// </summary>
        public static void AddCell(this Dictionary<string, int> items, Cell cell)
        {
            var uid = cell.Thing.Uid.Value;
            items[uid] = items.TryGetValue(uid, out var count) ? count + cell.Quantity : cell.Quantity;
        }

        public class Refresher
        {
            private readonly float _delay;
            private Action _callback;

            public Refresher(float delay, UIContainerRectEntity container)
            {
                _delay = delay;
                (container.Storage as Storage)?.Listen(OnChanged);
            }

            public Refresher SetCallBack(Action callback)
            {
                _callback = callback;
                return this;
            }

            private void OnChanged()
            {
                if (_delay <= 0f)
                    _callback?.Invoke();
                else
                    DOVirtual.DelayedCall(_delay, () => _callback?.Invoke());
            }
        }
    }
}
