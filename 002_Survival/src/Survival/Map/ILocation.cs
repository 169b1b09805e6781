using Acme.Gui.Interfaces;
using UnityEngine;

namespace Survival.Map
{
    /// <summary>
    /// Map point that is also a GUI panel, so it can be shown and hidden like any other panel.
    /// </summary>
    public interface ILocation: IPanel
    {
        Vector3 GetPosition();
        /// <summary>
        /// Takes one flag; what true and false mean is up to each implementation.
        /// </summary>
        void SetState(bool state);

        /// <summary>
        /// The camera's shot that ends the zoom on this location.
        /// </summary>
        Survival.Windows.CameraShot FinalShot { get; }

        /// <summary>
        /// The location's place on the map, from 0.
        /// </summary>
        int Index { get; }
    }
}
