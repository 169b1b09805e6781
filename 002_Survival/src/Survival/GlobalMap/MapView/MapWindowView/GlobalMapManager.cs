using System;
using System.Collections.Generic;
using Acme.Gui.Controllers;

namespace Survival.GlobalMap.MapView.MapWindowView
{
    /// <summary>
    /// Manages the global map.
    /// </summary>
    public class GlobalMapManager
    {
        private readonly WindowsController _windowsController;

        private readonly List<Action> _onShow = new List<Action>();

        /// <summary>
        /// What runs each time the map is shown.
        /// </summary>
        public void AddInShow(Action onShow) => _onShow.Add(onShow);

        public void Show()
        {
            foreach (var onShow in _onShow.ToArray())
                onShow();
        }

        /// <summary>
        /// Closes the open window of that name.
        /// </summary>
        public void Hide(string window) => _windowsController.Close(window);
    }
}
