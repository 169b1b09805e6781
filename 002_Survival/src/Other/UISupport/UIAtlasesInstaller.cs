/*
 * Loads every UIAtlases asset under the atlas resources path, merges each into the shared sprite
 * lookup, and logs how many atlases were found.
 */
using UnityEngine;
using Zenject;
using Debug = UnityEngine.Debug;

namespace Other.UISupport
{
    public class UIAtlasesInstaller : MonoInstaller
    {
        public override void InstallBindings()
        {
            var atlases = Resources.LoadAll<UIAtlases>(ResourcesPath.Atlas);

            // Each call adds its atlas's sprites to the shared dictionary.
            foreach (var atlase in atlases)
                atlase.InstallBindings();

            Debug.Log($"[UIAtlasesInstaller]\t{nameof(UIAtlasesInstaller)}() Всего атласов: {atlases.Length}");
        }
    }
}
