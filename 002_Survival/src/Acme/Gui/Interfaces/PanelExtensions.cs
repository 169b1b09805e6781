using System.Linq;
using System.Reflection;
using UnityEngine;

namespace Acme.Gui.Interfaces
{
    public static class PanelExtensions
    {
        /// <summary>
        /// The panel's scene object: the panel itself, or the view a panel manager holds.
        /// </summary>
        public static GameObject GameObject(this IPanel panel)
        {
            if (panel is Component component)
                return component.gameObject;
            return panel.GetType().GetFields(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public)
                .Select(f => f.GetValue(panel)).OfType<Component>().FirstOrDefault()?.gameObject;
        }
    }
}
