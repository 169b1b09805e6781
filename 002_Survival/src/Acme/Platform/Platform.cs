using System.Collections.Generic;
using UnityEngine;

namespace Acme.Platform
{
    /// <summary>
    /// The platform the game runs on, and its services by type (its config unless one is registered).
    /// </summary>
    public static class Platform
    {
        public static string Get() => Application.platform.ToString();

        public static T Get<T>() where T : class => Survival.Global.Get<T>() ?? new ConfigService() as T;
    }

    public interface IConfigService
    {
        IConfig Config { get; }
    }

    public interface IConfig
    {
        /// <summary>
        /// The names of the bundles this build may not load.
        /// </summary>
        List<string> Restricted();
    }

    /// <summary>
    /// The config the game ships: no bundle is restricted.
    /// </summary>
    public class ConfigService : IConfigService, IConfig
    {
        public IConfig Config => this;

        public List<string> Restricted() => new List<string>();
    }
}
