using System;

namespace Markers.WinkSystem
{
    /// <summary>
    /// The layer a kind of highlight is for; a fabric asked for one layer skips the others.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Field)]
    public class LayerCast : Attribute
    {
        public readonly string Layer;

        public LayerCast(string layer)
        {
            Layer = layer;
        }
    }
}
