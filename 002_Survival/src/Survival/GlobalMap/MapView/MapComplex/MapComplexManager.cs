/*
 * Root map window manager that passes listening, showing and closing on to the map panel. Open
 * shows the panel only when every view panel is missing or closed, so opening an already visible
 * map does not show it again. In both cases it then moves the panel toward the requested point.
 */
using System.Linq;
using Acme.Gui.Abstractions;
using Acme.Gui.Interfaces;
using Survival.GlobalMap.MapView.MapPin;
using Survival.Signals;
using Other;

namespace Survival.GlobalMap.MapView.MapComplex
{
    public class MapComplexManager : AbstractWindowManager, IOpen<MapManagerOpenData>, IRootWindow
    {
        public static string PulseUid;
        
        private readonly MapComplexView _view;
        private readonly ScreenStateChange _screenStateChange;
        private readonly MapPanelManager _mapPanel;
        private readonly IPanel _mapStatus;
        private readonly PinPanel _pinPanel;
        private readonly MusicPlayer _musicPlayer;

        public override void Listen() {
            _mapPanel.Listen();
        }

        public override void Unlisten() {
            _mapPanel.Unlisten();
        }

        public override void Show() {
            _mapPanel.Show();
            // MapPanelManager.Listen returns early while already listening, so showing again adds
            // no second set of subscriptions.
            Listen();
        }

        public override void Hide(System.Action onComplete) {
            _mapPanel.Close();
        }

        public void Open(MapManagerOpenData value) {
            if (_view.Panels.All(x => x == null || x.IsClosed())) {
                Show();
            }

            _mapPanel.MoveTo(value);
        }
    }
}
