/*
 * Contract for fetching a Unity AssetBundleManifest from a path and reporting ManifestGetState to
 * listeners. StartGetManifest starts at once, while GetManifest and AddBundleToQueue only queue,
 * so StartLoad must follow them.
 */
namespace AssetBundleLoader.ManifestGetter
{
    [Il2CppDummyDll.Token(Token = "0x20002F3")]
    public interface IManifestGetter
    {
        [Il2CppDummyDll.Token(Token = "0x6001284")]
        void StartGetManifest(string path);

        [Il2CppDummyDll.Token(Token = "0x170001BA")]
        UnityEngine.AssetBundleManifest Manifest { [Il2CppDummyDll.Token(Token = "0x6001285")]get; }

        [Il2CppDummyDll.Token(Token = "0x6001286")]
        void Listen(System.Action<ManifestGetState> getManifestProgressCallback);

        /// <summary>
        /// Queues the manifest at path with its listener; StartLoad fetches it.
        /// </summary>
        void GetManifest(string path, System.Action<ManifestGetState> getManifestProgressCallback);

        void AddBundleToQueue(string bundleName);

        void StartLoad();
    }
}
