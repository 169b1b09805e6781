using System.Collections.Generic;
using Acme.Gui.Abstractions;
using TimeOffers.TimeOfferWindows;
using UnityEngine;

namespace DefaultNamespace.TimeOffers
{
    /// <summary>
    /// The time offers' windows, shown straight from their views: the ones open, shown and closed
    /// (a closed window is destroyed).
    /// </summary>
    public class GameWindowManager
    {
        public static GameWindowManager Instance { get; } = new GameWindowManager();

        private readonly List<ITimeOfferWindow> _opened = new List<ITimeOfferWindow>();

        public IReadOnlyList<ITimeOfferWindow> Opened => _opened;

        public void ShowWindow(AbstractWindowPrefab window)
        {
            _opened.Add((ITimeOfferWindow)window);
            window.Show();
        }

        public void CloseWindow(ITimeOfferWindow window)
        {
            if (!_opened.Remove(window)) return;
            window.Unlisten();
            Object.Destroy(window.gameObject);
        }
    }
}
