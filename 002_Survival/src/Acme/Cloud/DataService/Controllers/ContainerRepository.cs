using System.Collections.Generic;
using System.Linq;
using Containers.Models;
using Survival.Components;

namespace Acme.Cloud.DataService.Controllers
{
    /// <summary>
    /// The things a station instance keeps (its input and output cells that aren't empty).
    /// </summary>
    public class ContainerRepository
    {
        private readonly string _id;

        private ContainerRepository(string id) => _id = id;

        public static ContainerRepository Create(string id) => new ContainerRepository(id);

        public IEnumerable<Cell> ReadOrCreateDefault() => UIStationComponent.UIStationComponents
            .Select(x => x.GetStationInstance()).Where(x => x != null && x.Uid == _id)
            .SelectMany(x => x.StorageInput.Concat(x.StorageOutput)).Where(x => !x.IsEmpty()).ToList();
    }
}
