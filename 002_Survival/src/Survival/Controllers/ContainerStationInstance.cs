using Survival.Models;

namespace Survival.Controllers
{
    /// <summary>
    /// A station that keeps things (its kind is a container); its container is the station itself.
    /// </summary>
    public class ContainerStationInstance : StationInstance
    {
        public StationInstance Container => this;
    }
}
