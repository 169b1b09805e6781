using System;
using System.Collections.Generic;
using System.Linq;
using Acme.Cloud.DataService.Interfaces;
using Advertising;
using Containers;
using Containers.Controllers;
using Containers.Models;
using DG.Tweening;
using Dublons.Signals;

namespace Survival.Drag.PlayerBackpacks
{
	public partial class PlayerBackpacksManager
	{
		/// <summary>
		/// Holds the selectable backpacks, each split into a 16-slot container, plus one extension
		/// storage whose level runs up to MAX_SIZE.
		/// </summary>
		private readonly ContainersFactory           _containersFactory;
		private readonly ExtendableBackpackSettings _backpackSettings;
		private readonly IDataService                _dataService;
		private readonly AddInventory _addInventory;
		
		private readonly StackContainer _backpack;
		private readonly StackContainer _belt;
		private readonly StackContainer _equipment;

		/// <summary>
		/// SAVE_KEY stores the selected id, which may be an "_Extend" id once the extension is
		/// maxed.
		/// </summary>
		private const string SAVE_KEY  = "selected.player.backpack";
		private const string SAVE_KEY2 = "extend.is.done";
		private const int    MAX_SIZE  = 15;

		public IStorage SelectedBackpack;
		public IStorage Extend;

		private Dictionary<string, IStorage> _pBackPacks;
		private string                       _selected;
		private int                          _sizeExtend;
		private StackContainer               _combinedContainer;
		private string _oldSelected;
		private string _oldContainer;
		private int _sizeAlreadyExtend;

		public int SizeExtend => _sizeExtend;
		
		public void Init()
		{
			_pBackPacks = new Dictionary<string, IStorage>();
			IStorage[] storages = _backpackSettings.storage;
			HashSet<StackContainer> containerInfos = new HashSet<StackContainer>();
			foreach(IStorage storage in storages)
			{
				// The backpack, belt and equipment containers are shared, so they are not copied
				// into the selectable set.
				if(storage.Container == _backpack || storage.Container == _belt || storage.Container == _equipment)
					continue;

				StackContainer stackContainer = storage.Container.Split(16);

				containerInfos.Add(stackContainer);
				// Dictionary.Add throws on a repeated id, so storage ids in settings must be
				// unique.
				_pBackPacks.Add(storage.Uid, new Storage
				{
					Uid = storage.Uid, Container = stackContainer
				});
			}

			// A container of its own, named as the backpack, over the backpack's, the belt's and the equipment's cells: each
			// storage keeps (and saves) its own.
			_combinedContainer = new StackContainer { Uid = _backpack.Uid };
			CombineContainers();

			Extend = new Storage
			{
				Uid = "Player_Backpack_Extend",
				Container = _backpackSettings.storage.FirstOrDefault(x =>
					x.Uid.Contains(_backpackSettings.storage[0].Uid)).
					Container.Split(16)
			};
			LoadSelected();
			// The extension is created at load only when the saved id contains the third storage's
			// id.
			if(!string.IsNullOrEmpty(_oldSelected) && _oldSelected.Contains(_backpackSettings.storage[2].Uid))
				CreateExtend();
		}

		/// <summary>
		/// The player's things take the backpack's, the belt's and the equipment's cells as they are now (the backpack grows).
		/// </summary>
		public void CombineContainers()
		{
			_combinedContainer.ReCount(0);
			_combinedContainer.Combine(_backpack);
			_combinedContainer.Combine(_belt);
			_combinedContainer.Combine(_equipment);
		}

		public void CreateExtend()
		{
			// A level of 15 or more is already complete.
			if (_sizeExtend >= 15)
				return;

			// The final step goes through the reward window; the extension gets 16 + reward slots
			// on success and 16 on failure, and _sizeExtend is forced to MAX_SIZE after
			// CreateExtendNow has stepped it to 15.
			if (_sizeExtend == MAX_SIZE - 1)
			{
				DefaultNamespace.AdvertisingCarouselController.ShowGetValueWindow(reward => {
					CreateExtendNow();
					Extend.Container.ReCount(16 + reward);
					_sizeExtend = MAX_SIZE;
				}, onFail: () => {
					Extend.Container.ReCount(16);
					CreateExtendNow();
					_sizeExtend = MAX_SIZE;
				}, showValueEachTime: true);
			}
			else
			{
				CreateExtendNow();
			}
		}

		private void UnblockExtend()
		{
			_dataService.SetValue(DefaultNamespace.ConstNames.BLOCK_POINT_BACKPACK_UNLOCK, false);
		}

		public bool IsAlreadyExtendMaxSize()
		{
			return _sizeExtend == MAX_SIZE;
		}

		private void CreateExtendNow()
		{
			UnblockExtend();
			_sizeExtend++;

			// Example: level 3 gives id "Player_Backpack_Extend3" and takes the container from
			// storage[3]; storage must hold more entries than the highest level reached.
			Extend.Uid = "Player_Backpack_Extend" + _sizeExtend;
			Extend.Container = _backpackSettings.storage.FirstOrDefault(x=>x.Uid.Contains(_backpackSettings.storage[_sizeExtend].Uid)).Container.Split(16);
			
			SaveSelected();
		}

		private void OnBackpackActivate(bool isActivate, string item)
		{
			if (isActivate)
			{
				_backpack.Put(item);
			}
		}
		
		 /// <summary>
		 /// Both fields are read from the same key; _oldSelected keeps the raw saved id while
		 /// _selected can be replaced by the default.
		 /// </summary>
		 private void LoadSelected()
		{
			_selected           =   _dataService.HardDrive.Deserialize<string>(SAVE_KEY);
			_oldSelected        =   _dataService.HardDrive.Deserialize<string>(SAVE_KEY);
			_oldContainer = _oldSelected;

			if (string.IsNullOrEmpty(_selected))
			{
				SelectedBackpack = _pBackPacks["Small_Container_Storage1"];
				_selected        = "Small_Container_Storage1";
			}
			else
			{
				SelectedBackpack = GetSelectedBackpack();
				
				_oldContainer = _oldSelected;

				int index = _backpackSettings.storage.ToList().FindIndex(x=>x.Uid.Contains(_oldSelected));

				// The index of the saved id in settings becomes the level, shifted by one unless
				// it is 0; an id not found gives -1, which also becomes 0.
				_sizeExtend = index;
				if (_sizeExtend != 0)
				{
					_sizeExtend++;
				}
				_sizeAlreadyExtend = 0;

				// An "_Extend" id means the extension was maxed; the selection falls back to the
				// previous storage and _sizeAlreadyExtend records that storage's index.
				if (_oldSelected.Contains("_Extend"))
				{
					_oldContainer = _backpackSettings.storage[--index].Uid;
					
					Extend.Uid = "Player_Backpack_Extend" + _sizeExtend;
					Extend.Container = _pBackPacks[_backpackSettings.storage[_sizeExtend].Uid].Container.Split(16);
					_sizeAlreadyExtend = index;
					_sizeExtend        = MAX_SIZE;
					
					SelectedBackpack = _pBackPacks[_oldContainer];
				}
			}

			// Example: "Small_Container_Storage1" is registered under "Small_Container".
			_containersFactory.RegisterContainer(_selected.Replace("_Storage1", ""), SelectedBackpack.Container);
		}

		private void SaveSelected()
		{
			if (_sizeExtend == 0)
			{
				_dataService.HardDrive.Serialize(SAVE_KEY, _oldContainer);
			}
			
			if(SelectedBackpack != null)
			{
				// слить инфу, если прошлый выделенный бэк не пуст.
				IStorage stor = _backpackSettings.storage.FirstOrDefault(x=>x.Uid.Contains(_oldSelected ?? _selected));
				if (_oldSelected == "Small_Container_Storage1")
				{
					stor = _backpackSettings.storage.FirstOrDefault(x=>x.Uid.Contains(_oldContainer));
				}
				StackContainer sc;
				string         id;
				if (_sizeExtend == 0)
				{
					sc = stor.Container;
					id = SelectedBackpack.Uid;
				}
				else
				{
					if (IsAlreadyExtendMaxSize())
					{
						sc = Extend.Container;
						id = Extend.Uid;
					}
					else
					{
						if (_sizeExtend == _sizeAlreadyExtend)
							sc = _pBackPacks[_backpackSettings.storage[_sizeExtend].Uid].Container;
						else
							sc = stor.Container;
						id = SelectedBackpack.Uid;
					}
				}

				StackContainerInfo containerInfo = sc.GetLoadedStackContainerInfo(16);
				
				_pBackPacks[id].Container.Transfer(containerInfo);
			}

			// Once the extension is maxed, the completion flag and the extension storage id are
			// saved so the next load takes the "_Extend" branch.
			if (_sizeExtend == MAX_SIZE)
			{
				_dataService.HardDrive.Serialize(SAVE_KEY2, "True");
				_dataService.HardDrive.Serialize(SAVE_KEY, _backpackSettings.storage[_sizeExtend].Uid);
			}

			_dataService.Save();
		}
		
		public int GetQuantityItemsInCurrentBackpack()
		{
			// Once maxed, only the extension is counted; before that, a Player_Backpack selection
			// also includes the extension.
			if (IsAlreadyExtendMaxSize())
			{
				return GetQuantity(Extend);
			}

			if(SelectedBackpack.Uid.Contains("Player_Backpack"))
			{
				return GetQuantity(SelectedBackpack) + GetQuantity(Extend);
			}
			return GetQuantity(SelectedBackpack);
		}
		
		public int GetQuantityItemsInBackpack(string item)
		{
			return GetQuantity(GetBackpack(item));
		}

		private int GetQuantity(IStorage backpack)
		{
			int q = 0;

			if(backpack == null)
				return 0;

			foreach(var k in  backpack.Container.GetItemKeys())
			{
				q += backpack.Container.GetItemData(k).Quantity;
			}
			return q;
		}
		public int GetSizeBackpackForItem(string item)
		{
			// GetBackpack returns null for an unknown id, so this line then throws.
			return GetBackpack(item).Container.GetItemsCount();
		}

		public void TransferItemsFromCurrentToBackpack(string item)
		{
			if(IsAlreadyExtendMaxSize())
			{
				Extend.Container.Transfer(GetBackpack(item).Container);
			}
			else
			{
				SelectedBackpack.Container.Transfer(GetBackpack(item).Container);
			}
		}
		
		public IStorage GetBackpack(string item)
		{
			if (_pBackPacks.TryGetValue(item, out IStorage storage))
				return storage;

			return null;
		}

		private StackContainer GetCombinedContainer(StackContainer container)
		{
			// Makes a new container each call, so the shared _backpack is not combined again.
			StackContainer newContainer = new StackContainer();

			newContainer.Combine(_backpack);
			newContainer.Combine(_belt);
			newContainer.Combine(_equipment);
			newContainer.Combine(container);

			return newContainer;
		}
		
		public StackContainer GetLargeBackpack()
		{
			// Level 0 reuses the shared combined container; any extension level builds a fresh
			// one.
			if (_sizeExtend == 0)
				return _combinedContainer;

			return GetCombinedContainer(Extend.Container);
		}

		/// <summary>
		/// These count the storages by settings position 0 to 4; a configured id skipped during
		/// Init is missing from the dictionary and throws here.
		/// </summary>
		public int CountFirstContainer()
		{
			return CountAllItemsInStorage(_pBackPacks[_backpackSettings.storage[0].Uid]);
		}
		
		public int CountSecondContainer()
		{
			return CountAllItemsInStorage(_pBackPacks[_backpackSettings.storage[1].Uid]);
		}
		
		public int CountThirdContainer()
		{
			return CountAllItemsInStorage(_pBackPacks[_backpackSettings.storage[2].Uid]);
		}

		private int CountAllItemsInStorage(IStorage storage)
		{
			int q = 0;

			if(storage == null)
				return 0;

			foreach (var k in storage.Container.GetItemKeys())
			{
				q += storage.Container.GetItemData(k).Quantity;
			}
			return q;
		}
		
		public IStorage GetFirstStorage()
		{
			return _pBackPacks[_backpackSettings.storage[0].Uid];
		}
		
		public IStorage GetSecondStorage()
		{
			return _pBackPacks[_backpackSettings.storage[1].Uid];
		}
		
		public IStorage GetThirdStorage()
		{
			return _pBackPacks[_backpackSettings.storage[2].Uid];
		}
		public IStorage GetBeltStorage()
		{
			return _pBackPacks[_backpackSettings.storage[3].Uid];
		}
		
		
		public StackContainer GetBelt()
		{
			return _belt;
		}
		
		public IStorage GetEquipmentStorage()
		{
			return _pBackPacks[_backpackSettings.storage[4].Uid];
		}

		/// <summary>
		/// Loads which backpack the player chose, with its extension.
		/// </summary>
		public void LoadSpace() => LoadSelected();

		private IStorage GetSelectedBackpack() =>
			_pBackPacks.TryGetValue(_selected, out var backpack) ? backpack : _pBackPacks["Small_Container_Storage1"];

		/// <summary>
		/// The player's containers with a temporary one of the given cells after them, to put items in.
		/// </summary>
		public StackContainer CreateContainer(int cells) => GetCombinedContainer(new StackContainer(new Storage((string)null, cells, cells)));

		/// <summary>
		/// The player's own things: backpack, belt and equipment together.
		/// </summary>
		public StackContainer PlayerContainer => _combinedContainer;

		/// <summary>
		/// The extendable backpack's storage, as the big backpack offer looks at it.
		/// </summary>
		public Storage PlayerBackpacksContainer => Extend as Storage;

		/// <summary>
		/// The backpack or the belt, whichever holds the item; null when neither does.
		/// </summary>
		public StackContainer GetContainerWithType(string item) =>
			new[] { _backpack, _belt }.FirstOrDefault(c => c != null && c.Count(item) > 0);

		/// <summary>
		/// The player's equipment: the cloths worn.
		/// </summary>
		public StackContainer Equipment => _equipment;

		/// <summary>
		/// Set while things move from one backpack to another.
		/// </summary>
		public bool InProcess { get; private set; }

		/// <summary>
		/// The backpack of that place in the settings becomes the player's selected one (the selected one stays).
		/// </summary>
		public void Activate(int index)
		{
			var storages = _backpackSettings.storage;
			if (index < 0 || index >= storages.Length || storages[index].Uid == _selected || !_pBackPacks.TryGetValue(storages[index].Uid, out var backpack))
				return;
			SelectedBackpack = backpack;
			_selected = storages[index].Uid;
			SaveSelected();
		}

		/// <summary>
		/// The level unloads: the selection is written.
		/// </summary>
		public void Unload() => SaveSelected();

		/// <summary>
		/// The backpacks whose thing the player holds, free to take on.
		/// </summary>
		public BackpackVariants[] GetAvailable() =>
			_backpackSettings.GetVariants().Where(v => _backpack != null && _backpack.Count(v.ItemUid) > 0).ToArray();

		/// <summary>
		/// The backpack is shown while the player has one selected; its container is the player's.
		/// </summary>
		public bool IsShown => SelectedBackpack != null;

		public StackContainer Container => PlayerContainer;

		public const int MaxSlotsCount = 16;
		public const int MaxBuildCount = MAX_SIZE;

		/// <summary>
		/// A change of the player's things (the cell's index and its storage), and the cells of the
		/// storage a cell is in.
		/// </summary>
		public event Action<int, IStorage> OnPlayer;

		public IList<Cell> GetList(Cell cell) => cell?.container?.Cells ?? Array.Empty<Cell>();

		/// <summary>
		/// The player's backpack, and a free cell of it.
		/// </summary>
		public StackContainer Backpack => PlayerContainer;

		public Containers.Models.Cell BackpackCell => PlayerContainer.Cells.FirstOrDefault(c => c.IsEmpty());

		/// <summary>
		/// The backpacks as the inventory's tabs read them: the thing of the selected backpack, and the third
		/// inventory opened (selected).
		/// </summary>
		public PlayerBackpacksManager Model => this;

		public Things.Models.Item CurrentBackpack =>
			_backpackSettings.GetVariants()?.FirstOrDefault(v => v.Uid == _selected) is { } variant ? Things.Models.ThingsFactory.CreateItem(variant.ItemUid) : null;

		public PlayerBackpacksManager OpenThirdInventory => this;

		public void OpenTab3Inventory() => Activate(2);

		/// <summary>
		/// The things waiting to be added to the backpacks (the last group kept).
		/// </summary>
		public Survival.Controllers.ItemsForAdd FindItemsForAdd() => _itemsForAdd;

		public void AddItemForAdd(Survival.Controllers.ItemsForAdd items) => _itemsForAdd = items;

		private Survival.Controllers.ItemsForAdd _itemsForAdd;

		/// <summary>
		/// The player's cell holding the item of the id (null when none does).
		/// </summary>
		public Cell FromName(string id) => PlayerContainer.Cells.FirstOrDefault(c => !c.IsEmpty() && c.Thing.Id == id);

		/// <summary>
		/// The pocket (the belt) and the bag (the backpack), and the cell of either holding the item.
		/// </summary>
		public PlayerBackpacksManager PlayerBackpacks => this;
		public PlayerBackpacksManager Backpacks => this;
		public StackContainer Pocket => _belt;
		public StackContainer Bag => _backpack;
		public Cell GetCell(string item, Containers.Enums.BackpackType type) =>
			(type == Containers.Enums.BackpackType.Pocket ? Pocket : Bag)?.Cells.FirstOrDefault(c => c.Contains(item));

		/// <summary>
		/// A panel's cells to buy: the buy flow opened with the action it confirms, told to its listeners
		/// (HaveOpenPopup), bought (the action confirmed) and done; the cells unlocked by panel kind, each
		/// with what it has left, and the kinds bought to their most.
		/// </summary>
		public BuyTransitions Transitions { get; } = new BuyTransitions();
		public UnlockedCells Unlocked { get; } = new UnlockedCells();
		public readonly Dictionary<Type, object> MaxUnlocked = new Dictionary<Type, object>();
		private Survival.ActionSystem.ConfirmAction _confirm;

		public void OpenBuy(Survival.ActionSystem.ConfirmAction confirm = null)
		{
			_confirm = confirm;
			Transitions.Open(-1);
		}

		public void Buy(int index)
		{
			_confirm?.Confirm();
			_confirm = null;
			Transitions.Success();
		}

		public void Payment(Survival.Signals.AddItemGroup addItem) => addItem.Sender().Send();

		public void CompleteOrAdd(int index) => Buy(index);

		public void Done() => Transitions.Done();

		public class BuyTransitions
		{
			public event Action<int> HaveOpenPopup;
			public event Action OnDone, OnSuccess;

			public void Open(int index) => HaveOpenPopup?.Invoke(index);

			public void Done() => OnDone?.Invoke();

			public void Success() => OnSuccess?.Invoke();
		}

		public class Unlock
		{
			public readonly Containers.Models.Remains Remains = new Containers.Models.Remains();
		}

		public class Unlocks
		{
			public readonly List<int> Keys = new List<int>();
			public readonly List<Unlock> Values = new List<Unlock>();
			public int Count => Keys.Count;
		}

		public class UnlockedCells : IEnumerable<KeyValuePair<Type, Unlocks>>
		{
			private readonly Dictionary<Type, Unlocks> _unlocked = new Dictionary<Type, Unlocks>();

			public Unlocks this[Type panel] => _unlocked.TryGetValue(panel, out var unlocks) ? unlocks : _unlocked[panel] = new Unlocks();

			public void Remove(Type panel, int key)
			{
				this[panel].Keys.Remove(key);
			}

			public IEnumerator<KeyValuePair<Type, Unlocks>> GetEnumerator() => _unlocked.GetEnumerator();

			System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() => GetEnumerator();
		}
	}
}
