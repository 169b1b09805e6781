/*
 * Gets a map island generator injected by Zenject and declares camera and component fields, but
 * Start, Update and GetCamera contain no statements, so it does no work.
 */
using System.Collections.Generic;
using Acme.Signals;
using InteractableInterface.StandartView;
using Survival.GlobalMap.MapView.MapGenerator;
using UnityEngine;
using Zenject;

namespace Other
{
    public class CameraSupervisor : MonoBehaviour
    {
        [Inject] private MapIslandGenerator _mapIslandGenerator;

        private Camera _camera;
        private List<InteractableComponent> _components;

        private void Start()
        {
        }

        public void GetCamera()
        {
        }

        private void Update()
        {
        }
    }
}
