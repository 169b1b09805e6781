/*
 * Panel prefab for the HUD that holds untyped models for itself and eight parts. On attach it
 * forces a fixed frame delta time and starts a coroutine that raises its initialization callback
 * one frame later. Detaching resets the delta time.
 */
using System;
using System.Collections;
using Acme.Gui.Abstractions;
using Acme.Gui.Interfaces;

namespace Survival.Views
{
    public partial class HudPanelView : AbstractPanelWindowPrefab
    {
        private Action _onInitialized;

        /// <summary>
        /// Told one frame after the view is attached.
        /// </summary>
        public event Action Initialized
        {
            add => _onInitialized += value;
            remove => _onInitialized -= value;
        }

        /// <summary>
        /// The models the HUD window hands the view and its parts.
        /// </summary>
        public object Model;
        public Part Gsp = new Part(), Cos = new Part(), Psp = new Part(), Msp = new Part(), Ssp = new Part(),
            Lsp = new Part(), Csp = new Part(), Crp = new Part();

        [Serializable]
        public class Part
        {
            public object Model;
        }

        /// <summary>
        /// The assignment replaces any handlers already added through Initialized instead of
        /// joining them.
        /// </summary>
        public void Listen(Action onInitialized)
        {
            _onInitialized = onInitialized;
        }

        public override void Unlisten()
        {
        }

        public override void Attach(IPanel panel)
        {
            base.Attach(panel);

            Force.DeltaTime(0.033f);

            StartCoroutine(OnInitialize());
        }

        public override void Detach(IPanel panel)
        {
            base.Detach(panel);

            Force.ResetDeltaTime();
        }

        private void Start()
        {
        }

        /// <summary>
        /// The callback is invoked without a null check, so a handler must be set through Listen or
        /// Initialized before the frame after Attach.
        /// </summary>
        private IEnumerator OnInitialize()
        {
            yield return null;

            _onInitialized();
        }
    }
}
