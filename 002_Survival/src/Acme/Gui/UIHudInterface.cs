using Acme.Gui.Abstractions;
using Acme.Gui.Signals;

namespace Acme.Gui
{
    /// <summary>
    /// The HUD's interface layer: one window view shown over the HUD at a time, which back hides.
    /// </summary>
    public class UIHudInterface
    {
        private AbstractWindowPrefab _shown;
        private OnBack _onBack;

        public void ShowHud(AbstractWindowPrefab view, OnBack onBack)
        {
            HideHud();
            _shown = view;
            _onBack = onBack;
            _onBack.Add(HideHud);
            view.Show(null);
        }

        public void HideHud()
        {
            if (_shown == null)
                return;
            _onBack.Remove(HideHud);
            _shown.Hide(null);
            _shown = null;
        }
    }
}
