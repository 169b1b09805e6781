/*
 * Each time the location is regenerated, puts this object at the scene root's x and z while
 * keeping its own height. The listener is added in Start and removed in OnDestroy.
 */
using UnityEngine;
using Statistics.Signals;
using Zenject;
using DefaultNamespace.Data;
using Acme.Gui.Signals;

namespace DefaultNamespace.WorldBorder
{
    /// <summary>
    /// Moves the world's border with the raft each time the location is made anew.
    /// </summary>
    public class WorldBorderShifter : MonoBehaviour
    {
        [Inject] private FlyView _flyView;
        [Inject] private LocationInstaller.RegenerateLocation _regenerateLocation;
        private float _pause;

        private void Start()
        {
            _regenerateLocation.Listen(Shift);
        }

        private void Shift(int index)
        {
            var raft = _flyView.transform.position;
            // Y stays untouched, so the border's height set in the scene is kept across moves.
            transform.position = new Vector3(raft.x, transform.position.y, raft.z);
        }

        private void OnDestroy()
        {
            _regenerateLocation.Unlisten(Shift);
        }
    }
}
