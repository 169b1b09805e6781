// Stand-in (stubs/Device): compiled into the game project, as it implements the game's own INativeBridge.
using System.Collections.Generic;

namespace Extentons.Bridge
{
    /// <summary>
    /// A plain stand-in of the device's native side (the platform plugin the bridge calls): no device is
    /// here, nothing is scheduled or shown. It keeps each call it is asked (the method and its
    /// arguments: a push to schedule, one to cancel) and answers the type's default.
    /// </summary>
    public class NativeBridge : INativeBridge
    {
        public readonly List<(string Method, object[] Args)> Calls = new List<(string, object[])>();

        public T CallStatic<T>(string methodName, params object[] args)
        {
            Calls.Add((methodName, args));
            return default;
        }
    }
}
