/*
 * Wraps one MovementController.Settings in a ScriptableObject asset made from Unity's Create menu.
 */
using UnityEngine;

namespace Survival.Controllers
{
    [CreateAssetMenu]
    public class MovementControllerSettings : ScriptableObject
    {
        [UnityEngine.SerializeField] private MovementController.Settings _settings;

        public MovementController.Settings Settings => _settings;
    }
}
