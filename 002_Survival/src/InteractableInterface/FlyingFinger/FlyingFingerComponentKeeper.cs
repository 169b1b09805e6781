/*
 * Static registry of the enabled finger hint components, kept sorted by order number. Add and
 * Remove set a change flag and Get clears it, so the view can tell whether the set changed since
 * its last read.
 */
using System;
using System.Collections.Generic;

namespace InteractableInterface.FlyingFinger {
    public class FlyingFingerComponentKeeper {
        private static readonly List<FlyingFingerComponent> _components = new List<FlyingFingerComponent>();
        private static bool _isRefresh = false;

        public static void Add(FlyingFingerComponent component) {
            _components.Add(component);
            _isRefresh = true;
            _components.Sort((x, y) => x.OrderNumber - y.OrderNumber);
        }

        public static void Remove(FlyingFingerComponent component) {
            _components.Remove(component);
            _isRefresh = true;
        }

        public static List<FlyingFingerComponent> Get(string uid) {
            _isRefresh = false;
            return _components.FindAll(x => x.Uid == uid);
        }

        public static bool IsRefresh() {
            return _isRefresh;
        }
    }
}
