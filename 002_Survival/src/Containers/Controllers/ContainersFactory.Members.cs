using System.Collections.Generic;
using System.Linq;
using Containers.Models;
using Save;
using Save.Models;

namespace Containers.Controllers
{
    public partial class ContainersFactory
    {
        private ContainersController _controller;

        /// <summary>
        /// The buildings on the map as the save game keeps them.
        /// </summary>
        public ContainersController Controller => _controller ??= new ContainersController();

        /// <summary>
        /// Saves and loads every storage under ContainersSaveKeys.CONTAINERS.
        /// </summary>
        public ContainersFactory Saver => this;

        /// <summary>
        /// Loads what the containers need before a save is read.
        /// </summary>
        public ContainersFactory Loader => this;

        public ContainersFactory Factory => this;

        public void SaveFull()
        {
            var json = _service.Load<PlayerJson>(ContainersSaveKeys.CONTAINERS) ?? new PlayerJson();
            json.Containers ??= new List<StorageJson>();
            json.Container ??= new CellJson();
            foreach (var storage in _storages.Values.Where(storage => json.Containers.All(saved => saved.U != storage.Uid)))
                json.Containers.Add(storage.Model);
            Save(json);
            _service.Save(ContainersSaveKeys.CONTAINERS, json);
        }

        public void LoadFull()
        {
            var json = _service.Load<PlayerJson>(ContainersSaveKeys.CONTAINERS);
            if (json?.Containers != null)
                Load(json);
        }

        /// <summary>
        /// The items database the storages are filled from is loaded with the game's data.
        /// </summary>
        public void LoadAssets()
        {
        }

        /// <summary>
        /// A building that holds the blueprints the player starts with.
        /// </summary>
        public BuildingContainer CreateBlueprintContainer() =>
            new BuildingContainer { Uid = "blueprints", Type = TypeBuilding.Blueprint, Assigned = "player" };

        /// <summary>
        /// A building that holds a new player's rewards, for the one the blueprints are assigned to.
        /// </summary>
        public BuildingContainer AddRewardsForNewPlayer(string assigned) =>
            new BuildingContainer { Uid = "rewards", Type = TypeBuilding.Rewards, Assigned = assigned };

        /// <summary>
        /// A storage of one cell holding at most what capacity says when asked (a burner's fuel).
        /// </summary>
        public IStorage CreateContainer(System.Func<int> capacity) => new Storage(System.Guid.NewGuid().ToString(), 1, 1) { Capacity = capacity };
    }

    /// <summary>
    /// The buildings placed on the map, with their health, as the save game keeps them.
    /// </summary>
    public class ContainersController
    {
        public readonly List<BuildingContainer> BuildingContainers = new List<BuildingContainer>();
        public readonly ItemsPool ItemsPool = new ItemsPool();

        public List<BuildingContainer> GetMapBuildInformations() => BuildingContainers.ToList();

        /// <summary>
        /// Takes the buildings as they stand now.
        /// </summary>
        public void GetMapInformations(List<BuildingContainer> builds)
        {
            BuildingContainers.Clear();
            BuildingContainers.AddRange(builds);
        }

        public void AddContainer(BuildingContainer container) => BuildingContainers.Add(container);
    }

    public class BuildingContainer
    {
        public string Uid;
        public TypeBuilding Type;
        public int HealthLeft = 100;
        public bool NeedRepair;
        public bool Activate = true;
        public string Assigned;
    }

    public enum TypeBuilding
    {
        Storage,
        Blueprint,
        Rewards,
        OilReceiver
    }

    /// <summary>
    /// The items taken out of use, to be put back.
    /// </summary>
    public class ItemsPool
    {
        public readonly List<string> Taken = new List<string>();

        public void RestoreAll() => Taken.Clear();
    }
}
