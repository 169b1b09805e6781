/*
 * A map window for sailing back to the home raft. It reuses the base manager's go and acceleration
 * handlers and fires OnBack on the signal bus when closed.
 */
using Survival.Islands.View.Windows.MapWindows.SwimIsland;
using UnityEngine;
using Zenject;

namespace Survival.Islands.View.Windows.MapWindows.SwimHomeRaft
{
    public class SwimHomeRaftManager : MapWindowBaseManager
    {
        private readonly SwimHomeRaftView _view;
        
        public override void Listen()
        {
            _view.Listen(OnGo, OnAcceleration, _signalBus.Fire<Acme.Gui.Signals.OnBack>);
        }

        private readonly SignalBus _signalBus;
    }
}
