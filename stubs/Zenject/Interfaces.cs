// Stand-in for Zenject (dependency injection): the [Inject] attribute, the life-cycle interfaces the
// contexts call (Initialize, Tick, LateTick, LateDispose), the context handed to FromMethod, and the
// container's exception.
using System;

namespace Zenject
{
    /// <summary>Marks a field, property, method or constructor (or a parameter, for its Id) to be filled by the container.</summary>
    [AttributeUsage(AttributeTargets.Field | AttributeTargets.Property | AttributeTargets.Method | AttributeTargets.Constructor | AttributeTargets.Parameter)]
    public class InjectAttribute : Attribute
    {
        public object Id { get; set; }
        public bool Optional { get; set; }
    }

    public interface IInitializable { void Initialize(); }
    public interface ITickable { void Tick(); }
    public interface ILateTickable { void LateTick(); }
    public interface ILateDisposable { void LateDispose(); }

    /// <summary>What is being resolved, for whom, and from which container (FromMethod's argument).</summary>
    public class InjectContext
    {
        public DiContainer Container { get; set; }
        public Type MemberType { get; set; }
        public string MemberName { get; set; }
        public object Identifier { get; set; }
        public Type ObjectType { get; set; }
        public bool Optional { get; set; }
    }

    public class ZenjectException : Exception
    {
        public ZenjectException(string message) : base(message) { }
        public ZenjectException(string message, Exception inner) : base(message, inner) { }
    }
}
