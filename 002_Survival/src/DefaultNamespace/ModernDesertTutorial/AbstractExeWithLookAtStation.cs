using System.Linq;
using DefaultNamespace.ModernQuestsSystem;
using Survival.Components;
using Survival.Signals;
using UnityEngine;
using Zenject;

namespace DefaultNamespace.ModernDesertTutorial
{
    /// <summary>
    /// A tutorial step that turns the view to a station: the last station component in the scene.
    /// </summary>
    public abstract class AbstractExeWithLookAtStation : ITutorialExe, IInitializable
    {
        [Inject] private PlayerLookAt _lookAt;

        public abstract string Quest { get; }

        public abstract void StartQuest();

        public abstract void EndQuest();

        public virtual void Initialize()
        {
        }

        protected void Show()
        {
            var station = UIStationComponent.UIStationComponents.LastOrDefault();
            if (station != null)
                _lookAt.ShowTarget(station.Station, station.transform, station.Station, Vector3.zero);
        }
    }
}
