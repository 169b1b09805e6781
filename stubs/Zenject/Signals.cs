// Stand-in for Zenject (dependency injection): signals. A container declares signal types
// (DeclareSignal); the SignalBus bound by SignalBusInstaller fires them to their subscribers, finding
// the declaration in its container or a parent; BindSignal().ToMethod() subscribes a bound object's method.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Zenject
{
    internal class SignalDeclaration
    {
        internal readonly Type Type;
        internal object Id;
        internal readonly List<KeyValuePair<object, Action<object>>> Handlers = new List<KeyValuePair<object, Action<object>>>();
        internal SignalDeclaration(Type type) { Type = type; }
    }

    public class DeclareSignalBinder
    {
        readonly SignalDeclaration _declaration;
        internal DeclareSignalBinder(SignalDeclaration declaration) { _declaration = declaration; }

        public DeclareSignalBinder WithId(object id) { _declaration.Id = id; return this; }
        /// <summary>Firing with no subscriber is fine (it is fine by default too).</summary>
        public DeclareSignalBinder OptionalSubscriber() { return this; }
    }

    public class BindSignalToBinder<TSignal>
    {
        readonly DiContainer _container;
        internal BindSignalToBinder(DiContainer container) { _container = container; }

        public BindSignalFromBinder<TObject> ToMethod<TObject>(Func<TObject, Action> handler)
        {
            return new BindSignalFromBinder<TObject>(_container, typeof(TSignal), (o, s) => handler(o)());
        }
    }

    public class BindSignalFromBinder<TObject>
    {
        readonly DiContainer _container;
        readonly Type _signal;
        readonly Action<TObject, object> _call;
        internal BindSignalFromBinder(DiContainer container, Type signal, Action<TObject, object> call)
        {
            _container = container;
            _signal = signal;
            _call = call;
        }

        /// <summary>Each firing calls the method on the TObject resolved from the container.</summary>
        public void FromResolve()
        {
            _container.AddSignalHandler(_signal, this, s => _call(_container.Resolve<TObject>(), s));
        }
    }

    public static class SignalBusInstaller
    {
        /// <summary>Binds a SignalBus for this container (once).</summary>
        public static void Install(DiContainer container)
        {
            if (!container.HasLocalBinding(typeof(SignalBus))) container.BindInstance(new SignalBus(container));
        }
    }

    public partial class DiContainer
    {
        readonly List<SignalDeclaration> _signals = new List<SignalDeclaration>();
        readonly List<Action> _pendingSignalHandlers = new List<Action>();

        public DeclareSignalBinder DeclareSignal<TSignal>()
        {
            var declaration = new SignalDeclaration(typeof(TSignal));
            _signals.Add(declaration);
            return new DeclareSignalBinder(declaration);
        }

        /// <summary>Nothing is subscribed until ToMethod(...).FromResolve() completes the binding.</summary>
        public BindSignalToBinder<TSignal> BindSignal<TSignal>() { return new BindSignalToBinder<TSignal>(this); }

        internal SignalDeclaration FindSignal(Type type, object id)
        {
            for (var c = this; c != null; c = c._parent)
            {
                var found = c._signals.FirstOrDefault(d => d.Type == type && Equals(d.Id, id));
                if (found != null) return found;
            }
            return null;
        }

        internal void AddSignalHandler(Type signal, object key, Action<object> handler)
        {
            Action add = () =>
            {
                var declaration = FindSignal(signal, null) ?? throw new ZenjectException("Signal '" + signal + "' bound with BindSignal was never declared");
                declaration.Handlers.Add(new KeyValuePair<object, Action<object>>(key, handler));
            };
            if (FindSignal(signal, null) != null) add(); else _pendingSignalHandlers.Add(add);
        }

        /// <summary>Subscribes the BindSignal handlers whose signal was declared after them.</summary>
        internal void FlushSignals()
        {
            var pending = _pendingSignalHandlers.ToList();
            _pendingSignalHandlers.Clear();
            foreach (var add in pending) add();
        }
    }

    public class SignalBus
    {
        readonly DiContainer _container;
        public SignalBus(DiContainer container) { _container = container; _instance = this; }

        static SignalBus _instance;

        /// <summary>The bus installed last (the loaded scene's), for code that isn't injected; before any, one with no signals.</summary>
        public static SignalBus Instance { get { return _instance ?? (_instance = new SignalBus(new DiContainer())); } }

        public void Fire<TSignal>() { Fire(typeof(TSignal), New(typeof(TSignal)), true); }
        /// <summary>A new signal of the type, to hand on.</summary>
        public static TSignal Get<TSignal>() { return (TSignal)New(typeof(TSignal)); }
        public void Fire<TSignal>(TSignal signal) { Fire(typeof(TSignal), signal, true); }
        /// <summary>Fires the signal if it is declared; answers whether it was.</summary>
        public bool TryFire<TSignal>(TSignal signal) { return Fire(typeof(TSignal), signal, false); }

        public void Subscribe<TSignal>(Action callback) { Declaration(typeof(TSignal)).Handlers.Add(new KeyValuePair<object, Action<object>>(callback, s => callback())); }
        public void Unsubscribe<TSignal>(Action callback) { Remove(typeof(TSignal), callback); }

        static object New(Type type)
        {
            return type.IsAbstract || type.IsInterface || !type.IsValueType && type.GetConstructor(Type.EmptyTypes) == null ? null : Activator.CreateInstance(type);
        }

        SignalDeclaration Declaration(Type type)
        {
            return _container.FindSignal(type, null) ?? throw new ZenjectException("Signal '" + type + "' is not declared (DeclareSignal)");
        }

        /// <summary>The declaration of the signal type, else of the fired object's own type, its bases or interfaces.</summary>
        SignalDeclaration Find(Type type, object signal)
        {
            var found = _container.FindSignal(type, null);
            if (found != null || signal == null) return found;
            for (var t = signal.GetType(); t != null && found == null; t = t.BaseType) found = _container.FindSignal(t, null);
            return found ?? signal.GetType().GetInterfaces().Select(i => _container.FindSignal(i, null)).FirstOrDefault(d => d != null);
        }

        bool Fire(Type type, object signal, bool mustBeDeclared)
        {
            var declaration = Find(type, signal);
            if (declaration == null)
            {
                if (mustBeDeclared) throw new ZenjectException("Fired undeclared signal '" + type + "'");
                return false;
            }
            foreach (var handler in declaration.Handlers.ToList()) handler.Value(signal);
            return true;
        }

        void Remove(Type type, object callback)
        {
            var declaration = _container.FindSignal(type, null);
            var index = declaration?.Handlers.FindIndex(h => Equals(h.Key, callback)) ?? -1;
            if (index >= 0) declaration.Handlers.RemoveAt(index);
            else throw new ZenjectException("Called unsubscribe for signal '" + type + "' but could not find the subscription");
        }
    }
}
