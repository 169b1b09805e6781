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

        /// <summary>
        /// The splash download's connection, settings and the request it runs.
        /// </summary>
        public static ConnectivityStatus Connectivity => UnityEngine.Application.internetReachability == UnityEngine.NetworkReachability.NotReachable
            ? ConnectivityStatus.NotReachable : ConnectivityStatus.Reachable;

        public static bool HasInternet => Connectivity != ConnectivityStatus.NotReachable;

        public static string PlatformName => UnityEngine.Application.platform.ToString();

        public static string EventHash => (PlatformName + UnityEngine.Application.version).GetHashCode().ToString();

        public static bool CanPassLimit;

        public static bool SkipDownloadPrompt;

        public static string abUrl => AssetBundleLoader.ServerAddresses.GoToServer;

        public static UnityEngine.Networking.UnityWebRequest CurrentRequest;

        public static readonly SizeFormatter SizeFormatter = new SizeFormatter();
    }

    public enum ConnectivityStatus { NotReachable, Reachable }

    public class SizeFormatter
    {
        /// <summary>
        /// The bytes as whole kilobytes, e.g. "2048KB".
        /// </summary>
        public string GetKB(int bytes) => bytes / 1024 + "KB";
    }
}
