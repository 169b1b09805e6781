using UnityEngine;
using Statistics.Signals;
using Survival.Signals.Interfaces;
using Zenject;
using DefaultNamespace.Worlds;
using DefaultNamespace.Data;
using Acme.Gui.Signals;

namespace DefaultNamespace.WorldBorder
{
    /// <summary>
    /// Holds the border shift dependencies; Start, Shift and OnDestroy are empty.
    /// </summary>
    public class WorldBorderShifter : MonoBehaviour
    {
        [Inject] private FlyView _flyView;
        [Inject] private LocationInstaller.RegenerateLocation _regenerateLocation;
        private float _pause;

        private void Start()
        {
        }

        private void Shift(int index)
        {
        }

        private void OnDestroy()
        {
        }
    }
}
