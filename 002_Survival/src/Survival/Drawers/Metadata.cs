using System.Collections.Generic;

namespace Survival.Drawers
{
    /// <summary>
    /// Values sent with a signal, by key.
    /// </summary>
    public class Metadata : Dictionary<string, object>
    {
        public Metadata With(string key, object value)
        {
            this[key] = value;
            return this;
        }
    }

    public static class Metakeys
    {
        public const string Amount = "Amount";
    }
}
