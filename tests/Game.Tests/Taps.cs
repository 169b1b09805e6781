using UnityEngine;
using UnityEngine.EventSystems;
using Xunit;

namespace Game.Tests
{
    /// <summary>A tap as Unity delivers it: pointer down, up and click sent to a shown control's object.</summary>
    internal static class Taps
    {
        public static void Tap(GameObject control)
        {
            Assert.True(control.activeInHierarchy, control.name + " is not shown");
            var data = new PointerEventData(EventSystem.current);
            ExecuteEvents.Execute(control, data, ExecuteEvents.pointerDownHandler);
            ExecuteEvents.Execute(control, data, ExecuteEvents.pointerUpHandler);
            ExecuteEvents.Execute(control, data, ExecuteEvents.pointerClickHandler);
        }

        public static void Tap(Component control) => Tap(control.gameObject);
    }
}
