using System;
using System.Collections.Generic;

/// <summary>
/// The game's plain services by type: the one registered, or one made on first use.
/// </summary>
public static class Locator
{
    private static readonly Dictionary<Type, object> _services = new Dictionary<Type, object>();

    public static T Get<T>() where T : new()
    {
        if (!_services.TryGetValue(typeof(T), out var service))
            _services[typeof(T)] = service = new T();
        return (T)service;
    }
}
