using System.Collections.Generic;

namespace Survival.Widgets.UI
{
    /// <summary>
    /// The drop zone each container id drops into.
    /// </summary>
    public static class ContainerController
    {
        private static readonly Dictionary<int, ItemDropZone> _zones = new Dictionary<int, ItemDropZone>();

        public static void Register(int container, ItemDropZone zone) => _zones[container] = zone;
    }
}
