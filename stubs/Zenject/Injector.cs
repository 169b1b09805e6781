// Stand-in for Zenject (dependency injection): filling an object's [Inject] fields, properties and
// methods, and choosing and filling constructors. Decompiled classes lost their constructors: in a
// class that declares none, each readonly instance field still null is filled by its type, as the lost
// constructor did (a bound instance, else a new one, else left null).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace Zenject
{
    /// <summary>
    /// Zenject sets only members marked [Inject]; this stub also plans, per type (cached in Plans,
    /// walked from the top base class down), the readonly reference fields of game classes whose
    /// constructors all take no parameters. It fills those fields only while they are null, after
    /// the [Inject] fields and properties and before the [Inject] methods.
    /// </summary>
    internal static class Injector
    {
        const BindingFlags Members = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

        class Plan
        {
            public readonly List<FieldInfo> Fields = new List<FieldInfo>();
            public readonly List<PropertyInfo> Properties = new List<PropertyInfo>();
            public readonly List<MethodInfo> Methods = new List<MethodInfo>();
            public readonly List<FieldInfo> LostFields = new List<FieldInfo>();
        }

        static readonly Dictionary<Type, Plan> Plans = new Dictionary<Type, Plan>();
        static readonly Dictionary<Assembly, bool> GameAssemblies = new Dictionary<Assembly, bool>();
        static readonly ConditionalWeakTable<object, object> Injected = new ConditionalWeakTable<object, object>();

        internal static bool WasInjected(object obj) { return Injected.TryGetValue(obj, out _); }
        internal static bool HasInjectMembers(Type type)
        {
            var plan = PlanOf(type);
            return plan.Fields.Count + plan.Properties.Count + plan.Methods.Count > 0;
        }

        internal static void Inject(DiContainer container, object obj, List<object> args)
        {
            if (obj == null) return;
            Injected.AddOrUpdate(obj, null);
            var type = obj.GetType();
            var plan = PlanOf(type);
            foreach (var f in plan.Fields)
            {
                var value = Value(container, f.FieldType, f.GetCustomAttribute<InjectAttribute>(), obj, f.Name, args, out var found);
                if (found) f.SetValue(obj, value);
            }
            foreach (var p in plan.Properties)
            {
                var value = Value(container, p.PropertyType, p.GetCustomAttribute<InjectAttribute>(), obj, p.Name, args, out var found);
                if (found) p.SetValue(obj, value);
            }
            // A field is skipped while it is non-null, so a value from a field initializer, or one
            // set by an earlier Inject on the same object, stays. Where neither an extra argument
            // nor the container gives a value, a field that is not an array stays null.
            foreach (var f in plan.LostFields)
            {
                if (f.GetValue(obj) != null) continue;
                var value = Take(args, f.FieldType)
                    ?? container.ResolveOrCreate(new InjectContext { Container = container, MemberType = f.FieldType, MemberName = f.Name, ObjectType = type })
                    // An array the lost constructor made (a buffer for the physics' queries) starts empty.
                    ?? (f.FieldType.IsArray ? Array.CreateInstance(f.FieldType.GetElementType(), 0) : null);
                if (value != null) f.SetValue(obj, value);
            }
            foreach (var m in plan.Methods)
            {
                try { m.Invoke(obj, Parameters(container, m, type, obj, args)); }
                catch (TargetInvocationException e) { throw new ZenjectException("Error in the [Inject] method " + type + "." + m.Name, e.InnerException); }
            }
        }

        /// <summary>The constructor marked [Inject], else the one with the fewest parameters (public first).</summary>
        internal static ConstructorInfo Constructor(Type type)
        {
            var all = type.GetConstructors(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            return all.FirstOrDefault(c => c.IsDefined(typeof(InjectAttribute)))
                ?? all.OrderBy(c => c.IsPublic ? 0 : 1).ThenBy(c => c.GetParameters().Length).FirstOrDefault();
        }

        internal static object[] Parameters(DiContainer container, MethodBase method, Type owner, object obj, List<object> args)
        {
            return method.GetParameters().Select(p =>
            {
                var attribute = p.GetCustomAttribute<InjectAttribute>();
                var context = Context(container, p.ParameterType, attribute, obj, owner, p.Name);
                context.Optional |= p.HasDefaultValue;
                var value = Take(args, p.ParameterType);
                if (value != null) return value;
                value = container.Resolve(context);
                return value == null && p.HasDefaultValue ? p.DefaultValue : value;
            }).ToArray();
        }

        static object Value(DiContainer container, Type type, InjectAttribute attribute, object obj, string name, List<object> args, out bool found)
        {
            var value = Take(args, type);
            if (value == null)
            {
                var context = Context(container, type, attribute, obj, obj.GetType(), name);
                value = container.Resolve(context);
                if (value == null && context.Optional) { found = false; return null; }
            }
            found = true;
            return value;
        }

        static InjectContext Context(DiContainer container, Type type, InjectAttribute attribute, object obj, Type owner, string name)
        {
            return new InjectContext
            {
                Container = container, MemberType = type, MemberName = name, ObjectType = owner,
                Identifier = attribute?.Id, Optional = attribute != null && attribute.Optional
            };
        }

        /// <summary>The first extra argument of the type, used up.</summary>
        static object Take(List<object> args, Type type)
        {
            var index = args.FindIndex(type.IsInstanceOfType);
            if (index < 0) return null;
            var value = args[index];
            args.RemoveAt(index);
            return value;
        }

        static Plan PlanOf(Type type)
        {
            if (Plans.TryGetValue(type, out var plan)) return plan;
            plan = new Plan();
            var levels = new List<Type>();
            for (var t = type; t != null && t != typeof(object); t = t.BaseType) levels.Insert(0, t);
            foreach (var level in levels)
            {
                var lost = IsGame(level.Assembly) && !typeof(UnityEngine.Object).IsAssignableFrom(level)
                    && level.GetConstructors(Members).All(c => c.GetParameters().Length == 0);
                foreach (var f in level.GetFields(Members))
                {
                    if (f.IsDefined(typeof(InjectAttribute))) plan.Fields.Add(f);
                    else if (lost && f.IsInitOnly && !f.FieldType.IsValueType && !f.FieldType.IsPointer) plan.LostFields.Add(f);
                }
                plan.Properties.AddRange(level.GetProperties(Members).Where(p => p.IsDefined(typeof(InjectAttribute)) && p.CanWrite));
                plan.Methods.AddRange(level.GetMethods(Members).Where(m => m.IsDefined(typeof(InjectAttribute))));
            }
            Plans[type] = plan;
            return plan;
        }

        /// <summary>The project's own code: an assembly built against the stand-ins (not the stand-ins, the runtime or NuGet packages).</summary>
        static bool IsGame(Assembly assembly)
        {
            if (!GameAssemblies.TryGetValue(assembly, out var game))
                GameAssemblies[assembly] = game = assembly != typeof(Injector).Assembly
                    && assembly.GetReferencedAssemblies().Any(a => a.Name == typeof(Injector).Assembly.GetName().Name);
            return game;
        }
    }
}
