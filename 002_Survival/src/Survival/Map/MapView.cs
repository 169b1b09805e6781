/*
 * Window that hosts map panels. Attach parents a panel under the window's transform and resets its
 * scale, Detach releases it, and the start and back buttons are exposed for outside wiring.
 */
using System;
using Acme.Gui.Abstractions;
using Acme.Gui.Interfaces;
using Survival.Widgets.UI.Button;
using Things.Models;
using UnityEngine;
using UnityEngine.UI;
using Zenject;

namespace Survival.Map
{
    public class MapView : AbstractWindowPrefab
    {
        private Action _onExit;

        public void Listen(Action onExit)
        {
            _onExit = onExit;
        }

        public override void Unlisten()
        {
            base.Unlisten();
            _onExit = null;
        }

        public void Attach(IPanel panel)
        {
            panel.Attach(transform);

            // A panel re-parented here may carry another parent's scale, so it is reset to one;
            // panels without a Transformation keep theirs.
            if (panel.Transformation != null)
                panel.Transformation.Scale = Vector3.one;
        }

        public void Detach(IPanel panel)
        {
            panel.Detach();
        }

        private void LateUpdate()
        {
            
        }

        [SerializeField] private UISimpleButton _startButton;
        [SerializeField] private UISimpleButton _backButton;

        /// <summary>
        /// Starts the level of the location zoomed in on.
        /// </summary>
        public UISimpleButton StartButton => _startButton;

        /// <summary>
        /// Exposed like StartButton so the caller wires its handler.
        /// </summary>
        public UISimpleButton BackButton => _backButton;

        /// <summary>
        /// Turns the map view on where it stands.
        /// </summary>
        public void Attach() => gameObject.SetActive(true);
    }
}
