/*
 * Map panel prefab whose settings button forwards clicks to the given callback; unlistening resets
 * that button's canvas sorting order to 0 and removes its click handler.
 */
using Acme.Gui.Abstractions;
using Survival.Widgets.UI.Button;
using UnityEngine;

namespace Survival.GlobalMap.MapView.MapComplex
{
    public class MapPanelView : AbstractPanel, IInterfaceWindow
    {
        [SerializeField]
        private UISimpleButton _settings;
        
        public void Listen(System.Action onSettings)
        {
            _settings.RegisterOnClick(() => {
                onSettings.Invoke();
            });
        }

        public override void Unlisten()
        {
            base.Unlisten();

            _settings.Canvas.sortingOrder = 0;
            _settings.UnregisterOnClick();
        }
        
        public void UnlistenOnClose()
        {
        }
    }
}
