/*
 * Keeps the player's saved drops, each with a uid, an id, items, a pose and a creation time, and
 * ties them to scene objects and to the drop container manager. Drop appends a placeholder and
 * queues its index; OnCreateDrop consumes that index by handing the items to a new container and
 * then removing the placeholder. ChangeDrop records a drop for an existing component and evicts
 * the lowest id once there are five. Every five seconds, Tick removes drops after the break-up
 * time passes or when they grow too old, purging their containers. Every removal saves the list.
 */
using System.Collections.Generic;
using Acme.Cloud.DataService.Interfaces;
using Containers.Models;
using DropContainers;
using Other;
using Spreadsheets.Time;
using Survival;
using Survival.Controllers;
using Survival.GlobalMap.Data;
using Survival.Models;
using UnityEngine;
using Zenject;
using Cell = Containers.Models.Cell;
using Random = UnityEngine.Random;

namespace DefaultNamespace.Survival.GameOver.DropFromPlayer
{
    public class DropFromPlayerManager : ITickable
    {
        private const string SAVE_KEY = "drops.from.player";

        private readonly DropFromPlayerView _view;
        private readonly IDataService _dataService;
        private readonly StartIngridients _startIngridients;
        private readonly DropContainerManager _dropContainerManager;
        private readonly BaseTimeProvider _timeProvider;

        private List<DropFromPlayerValue> _drops;
        private long _timeToBroken;
        private readonly List<int> _dropsForRemove = new List<int>();
        private float _timeForTick = 0;

        private List<DropContainerComponent> _dropComponents = new List<DropContainerComponent>();
        private MapPoint _lastPosition;

        private void OnCreateDrop(ItemsForAdd items)
        {
            if(_dropsForRemove.Count == 0)
                return;
            
            // A container is matched to its building by comparing the component's Id with the view
            // model's UiModel.Id.
            var itemsDrop = new ItemsForAdd(
                CreateItems(items.Cells),
                (building, container) => building is DropContainerComponent c &&
                              container is DropContainerViewModel vm &&
                              c.Id == vm.UiModel.Id);

            _dropContainerManager.Add(itemsDrop.Items.Count, items.Position, items.Rotation, itemsDrop);
            // The queued index points to the placeholder that Drop just appended, so it leaves the
            // list, the scene and the save, while its items live on in the container.
            RemoveDrop(_dropsForRemove[0]);
            _dropsForRemove.RemoveAt(0);
        }
        
        private void Load()
        {
            _drops = _dataService.Get(SAVE_KEY, new List<DropFromPlayerValue>());
        }
        
        private void Save()
        {
            _dataService.Set(SAVE_KEY, _drops);
        }

        private int GetMax()
        {
            return 5;
        }

        private void RemoveAllDropContainers()
        {
            // The loop runs backwards because RemoveDrop shrinks the list; the value is held first
            // so its Id is still available for Purge.
            for (var index = _drops.Count - 1; index >= 0; index--)
            {
                var value = _drops[index];
                RemoveDrop(index);
                _dropContainerManager.Purge(value.Id);
            }
        }

        private void RemoveDrop(int index)
        {
            var drop = _drops[index];
            _view.RemoveDrop(drop);
            
            // A drop loaded from the save has no scene object until one is made for it, and grounding
            // may have destroyed the one made.
            var component = _dropComponents.Find(x => x.Id == drop.Id);
            if (component != null)
                Object.Destroy(component.gameObject);
            _dropComponents.Remove(component);
            
            _drops.Remove(drop);
            Save();
        }

        private void RemoveDropById(int id)
        {
            // Ids are the list count at creation, so after removals several drops can share one
            // id. The snapshot lets RemoveDrop change the list while every match is removed.
            foreach (var component in _drops.FindAll(x => x.Id == id).ToArray())
                RemoveDrop(_drops.IndexOf(component));
        }

        private void OnChangePosition()
        {
            if (_drops.Count == 0)
                return;
            
            // Iterates a copy because creating drops may touch the list; each saved drop gets a
            // fresh scene object after a move, in place of the one it had.
            foreach (var old in _dropComponents)
                if (old != null) Object.Destroy(old.gameObject);
            _dropComponents.Clear();
            foreach (var drop in _drops.ToArray())
            {
                var component = _view.CreateDrops(drop);
                _dropContainerManager.ChangeDropPosition(component.transform);
                _dropComponents.Add(component);
            }
        }

        public void ChangeDrop(string uid, Containers.IStorage storage)
        {
            var component = _dropComponents.Find(x => x.Uid == uid);
            // For example, with five drops holding ids 0 to 4, id 0 is removed and the new drop
            // gets id 4, the count at that point.
            if (_drops.Count >= GetMax())
            {
                var minId = _drops[0].Id;
                foreach (var drop in _drops)
                {
                    if (drop.Id < minId)
                        minId = drop.Id;
                }
                RemoveDropById(minId);
            }
            _drops.Add(new DropFromPlayerValue(uid, _drops.Count, CreateItems(component.Container.ItemsToDrop.Cells), component.transform.position, component.transform.rotation, _timeProvider.GetTime()));
            Save();
        }

        private List<ItemForAdd> CreateItems(Cell[] cells)
        {
            var items = new List<ItemForAdd>();

            foreach (var cell in cells)
            {
                // Cells without a container, and cells whose Take returns null, add nothing.
                var item = cell.Container?.Take();
                if (item == null)
                    continue;

                items.Add(new ItemForAdd(item, cell));
            }

            return items;
        }
        
        public void Tick()
        {
            _timeForTick += Time.deltaTime;
            // The body runs at most once per five seconds; any time past the mark is lost at the
            // reset.
            if(_timeForTick < 5)
                return;
            _timeForTick = 0;
            foreach (var drop in _drops.ToArray())
            {
                // _timeToBroken is fixed in Init, so once BreakUpTime reaches it, every drop is
                // removed on that tick.
                if (_startIngridients.BreakUpTime() >= _timeToBroken)
                {
                    RemoveDrop(_drops.IndexOf(drop));
                    continue;
                }

                // This checks for an age over 86,400,000 (60000 × 60 × 24) time-provider units. A
                // drop whose container isn't found stays and is checked again on the next run.
                if (_timeProvider.GetTime() - drop.TimeCreate > 60000 * 60 * 24)
                {
                    var container = _dropContainerManager.Get(drop.Id);
                    if (container == null)
                        continue;

                    // Slots are emptied from last to first, and each taken item's game object is
                    // destroyed before the drop and its container are removed.
                    for (var i = container.Container.Size - 1; i >= 0; i--)
                    {
                        var item = container.Container.Take(i);
                        if (item == null)
                            continue;
                        Object.Destroy(item.gameObject);
                    }

                    RemoveDrop(_drops.IndexOf(drop));
                    
                    _dropContainerManager.Purge(drop.Id);
                }
            }
        }

        /// <summary>
        /// The lost constructor: the saved drops are read and the time they break up at is set.
        /// </summary>
        [Inject]
        private void Init()
        {
            Load();
            // For example, BreakUpTime 100 and TicksForBrokeCorpse 50 give 150, which Tick reaches
            // once BreakUpTime has advanced by 50.
            _timeToBroken = _startIngridients.BreakUpTime() + _startIngridients.TicksForBrokeCorpse;
        }

        /// <summary>
        /// The player's things as the player dies: the bag left where the player fell is queued to be
        /// replaced by a drop container that holds them.
        /// </summary>
        public void Drop(ItemsForAdd items)
        {
            // The placeholder gets a GUID uid, an id equal to the current count and no items yet;
            // the bare component lets RemoveDrop find a scene object to destroy.
            var value = new DropFromPlayerValue(System.Guid.NewGuid().ToString(), _drops.Count, new List<ItemForAdd>(), items.Position, items.Rotation, _timeProvider.GetTime());
            var component = new GameObject(value.Uid).AddComponent<DropContainerComponent>();
            component.InitializeId(value.Id);
            _dropComponents.Add(component);
            _drops.Add(value);
            _dropsForRemove.Add(_drops.Count - 1);
            OnCreateDrop(items);
        }

        /// <summary>
        /// Whether the storage of the uid is one of the player's drops; a thing that didn't fit, dropped
        /// at the position (that far from the player, squared), lies there in a drop container.
        /// </summary>
        public bool Listen(string uid) => _drops.Exists(x => x.Uid == uid);

        public void Drop(Vector3 position, float distance, Things.Models.Item item)
        {
            _dropContainerManager.Add(1, position, Quaternion.identity, new ItemsForAdd(new List<Things.Models.Item> { item }));
        }
    }
}
