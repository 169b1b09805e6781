/*
 * Window prefab that attaches its own panels first, then places the status, map and pin panels
 * into its top, main and in-map button transforms.
 */
using Acme.Gui.Abstractions;
using Acme.Gui.Interfaces;
using Survival.GlobalMap.MapView.MapPin;
using UnityEngine;

namespace Survival.GlobalMap.MapView.MapComplex
{
    public class MapComplexView : AbstractWindowPrefab, IInterfaceWindow
    {
        [SerializeField]
        private Transform _main;
        [SerializeField]
        private Transform _top;
        [SerializeField]
        private Transform _inMapButtons;
        
        public void Attach(IPanel health, IPanel map, PinPanel pins)
        {
            AttachPanels();
            
            health.Attach(_top);
            map.Attach(_main);
            pins.Attach(_inMapButtons);
        }

        public override void Unlisten()
        {
            base.Unlisten();
            
            // Detaches the panel at index 1 of the base Panels list after the base unlisten, so
            // that list must hold at least two entries.
            Panels[1].Detach();
        }
    }
}
