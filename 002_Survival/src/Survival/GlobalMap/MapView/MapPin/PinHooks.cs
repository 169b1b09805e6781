/*
 * Pairs a pin's data with the UI pin that shows it.
 */
using Survival.GlobalMap.MapView.MapPin.Data;
using UnityEngine;
using UnityEngine.EventSystems;

namespace Survival.GlobalMap.MapView.MapPin
{
    public class PinHooks
    {
        public PinData Data;
        public UIPin ViewUI;
    }
}
