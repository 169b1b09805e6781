using System.Collections.Generic;
using System.Linq;
using AssetBundleLoader.ManifestGetter;

namespace AssetBundleLoader
{
    /// <summary>
    /// Orders bundles for loading as the manifest lists them, so bundles others depend on come
    /// first; bundles the manifest doesn't name follow in the order given.
    /// </summary>
    public class ManifestSorter
    {
        private readonly IManifestGetter _manifestGetter;
        private string[] _loadOrder = new string[0];

        public void CalculateLoadOrder(string[] bundles)
        {
            var manifest = _manifestGetter?.Manifest;
            var inManifest = manifest != null ? manifest.GetAllAssetBundles() : new string[0];
            var wanted = new HashSet<string>(bundles);
            var order = inManifest.Where(wanted.Contains).ToList();
            order.AddRange(bundles.Where(b => !order.Contains(b)));
            _loadOrder = order.ToArray();
        }

        public string[] GetLoadOrder() => _loadOrder;
    }
}
