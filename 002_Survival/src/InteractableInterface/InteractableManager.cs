using System;
using System.Collections.Generic;
using InteractableInterface.FlyingFinger;
using Observer.Interfaces;
using Observer.Models;
using Zenject;

namespace InteractableInterface
{
    /// <summary>
    /// The tutorial's hold on the interface's interactables: it highlights one target by component
    /// uid or by path, points the flying finger at it, lets only the targets the filter passes be
    /// pressed, and tells of selections and taps through SelectComponent and ClickComponent.
    /// </summary>
    public class InteractableManager
    {
        /// <summary>
        /// What the manager keeps for one uid or path.
        /// </summary>
        public class Interactable
        {
            public bool KeepMeSelected;

            private readonly Dictionary<Type, object> _controllers = new Dictionary<Type, object>();

            public T GetController<T>() where T : new()
            {
                if (!_controllers.TryGetValue(typeof(T), out var controller))
                    _controllers[typeof(T)] = controller = new T();
                return (T)controller;
            }

            /// <summary>
            /// A mark of this kind: the target it points at, whether it is focused.
            /// </summary>
            public UnityEngine.RectTransform Target { get; private set; }
            public bool Focused { get; private set; }

            public Interactable StartInteract(UnityEngine.RectTransform target)
            {
                Target = target;
                return this;
            }

            public void ForceStopInteract() => Target = null;

            public void Focus(bool focus) => Focused = focus;
        }

        [Inject(Optional = true)] private FlyingFingerSignal _flyingFinger;

        private readonly Dictionary<string, Interactable> _interactables = new Dictionary<string, Interactable>();
        private readonly Observable<Select> _select = new Observable<Select>(false);
        private readonly Observable<Select> _click = new Observable<Select>(false);
        private Func<string, bool> _enabled = _ => true;

        public IObserverLite<Select> SelectComponent => _select;

        public IObserverLite<Select> ClickComponent => _click;

        public Interactable Find(string uid)
        {
            if (!_interactables.TryGetValue(uid, out var interactable))
            {
                interactable = new Interactable();
                _interactables[uid] = interactable;
            }

            return interactable;
        }

        public void HighlightComponent(string componentUid) => Find(componentUid).KeepMeSelected = true;

        public void HighlightPath(string path) => Find(path).KeepMeSelected = true;

        public void PointAtComponent(string componentUid) => _flyingFinger?.Invoke(componentUid, true);

        public void PointAtPath(string path) => _flyingFinger?.Invoke(path, true);

        public void EnableInteractables(Func<string, bool> isEnabled)
        {
            _enabled = isEnabled;
        }

        /// <summary>
        /// A tap on an interactable, as its Listen reports it: one the filter lets be pressed is
        /// selected and tapped for those listening.
        /// </summary>
        public void Press(string componentUid, string path)
        {
            if (!_enabled(componentUid ?? "") && !_enabled(path ?? ""))
                return;
            var select = new Select { ComponentUid = componentUid, Path = path };
            _select.SetValue(select);
            _click.SetValue(select);
        }

        private static readonly Dictionary<Controllers.InteractableType, Interactable> _byType = new Dictionary<Controllers.InteractableType, Interactable>();

        /// <summary>
        /// The interactables of that kind (the item descriptions...), with their controllers.
        /// </summary>
        public static Interactable GetInteractable(Controllers.InteractableType type)
        {
            if (!_byType.TryGetValue(type, out var interactable))
                _byType[type] = interactable = new Interactable();
            return interactable;
        }
    }
}
