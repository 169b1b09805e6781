using System;
using System.Collections.Generic;

namespace Survival
{
    /// <summary>
    /// The game's services reachable from anywhere: each registers itself under the type it is
    /// asked for by.
    /// </summary>
    public static class Global
    {
        private static readonly Dictionary<Type, object> Services = new Dictionary<Type, object>();

        public static void Set<T>(T service) => Services[typeof(T)] = service;

        /// <summary>
        /// The service registered for T (default when none is).
        /// </summary>
        public static T Get<T>() => Services.TryGetValue(typeof(T), out var service) ? (T)service : default;
    }
}
