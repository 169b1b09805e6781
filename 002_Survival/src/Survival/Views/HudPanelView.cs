using System;
using System.Collections;
using Acme.Gui.Abstractions;
using Acme.Gui.Interfaces;

namespace Survival.Views
{
    public class HudPanelView : AbstractPanelWindowPrefab
    {
        private Action _onInitialized;

        public void Listen(Action onInitialized)
        {
            _onInitialized = onInitialized;
        }

        public override void Unlisten()
        {
        }

        /// <summary>
        /// Delta time is forced to a fixed 0.033 s for as long as this panel is attached and reset
        /// on Detach.
        /// </summary>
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
        /// Waits one frame so the callback runs after Attach has finished; a null callback here
        /// throws.
        /// </summary>
        private IEnumerator OnInitialize()
        {
            yield return null;

            _onInitialized();
        }
    }
}
