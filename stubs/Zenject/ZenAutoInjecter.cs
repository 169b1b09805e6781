// Stand-in for Zenject's ZenAutoInjecter: a prefab's component whose instance, made by Object.Instantiate (which
// injects nothing), injects its own behaviours and its children's from the loaded scene's context as it wakes.
using System.Linq;
using UnityEngine;

namespace Zenject
{
    public class ZenAutoInjecter : MonoBehaviour
    {
        private void Awake()
        {
            var scene = Object.FindObjectsOfType<SceneContext>().LastOrDefault(c => !c.ForProject && c.Container != null);
            var container = scene != null ? scene.Container : ProjectContext.Instance.Container;
            foreach (var behaviour in GetComponentsInChildren<MonoBehaviour>(true))
                if (!Injector.WasInjected(behaviour) && Injector.HasInjectMembers(behaviour.GetType()))
                    container.Inject(behaviour);
        }
    }
}
