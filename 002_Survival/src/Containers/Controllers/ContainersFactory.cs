/*
 * Builds and tracks storages and the cell and stack containers wrapped around them, keeping
 * storages in one uid-keyed dictionary and containers in another, plus plain long and string
 * entries. Load rebuilds them from a PlayerJson. When storages under legacy uids turn up, it
 * renames item uids in three of them and rebuilds the rest under new uids. Save writes every
 * registered storage back into the same PlayerJson. The Super and Multy methods merge several
 * storages into the largest one and drop the others' registrations, and RemoveContainer drops a
 * uid from both dictionaries at once.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Acme.Cloud.DataService.Interfaces;
using Adrvertise;
using Containers.Models;
using DefaultNamespace;
using Save.Models;
using Survival.Models;
using Things.Enums;
using Things.Models;
using UnityEngine.AI;

namespace Containers.Controllers {
   public partial class ContainersFactory{
		
		private readonly Items _database;
		private readonly IDataService _service;

		/// <summary>
		/// Storages keyed by uid. Container(id, length, unblocked) and Load write here, and Save
		/// walks every value.
		/// </summary>
		private readonly Dictionary<string, IStorage> _storages = new Dictionary<string, IStorage>();
		/// <summary>
		/// Cell and stack containers keyed by uid; RegisterContainer can add a second key for the
		/// same container.
		/// </summary>
		private readonly Dictionary<string, AbstractContainer> _containers = new Dictionary<string, AbstractContainer>();
		/// <summary>
		/// A later Entry call with the same uid replaces the earlier entry.
		/// </summary>
		private readonly Dictionary<string, LongEntry> _entries = new Dictionary<string, LongEntry>();
		
		private readonly Dictionary<string, StringEntry> _stringEntries = new Dictionary<string, StringEntry>();

		
		public Dictionary<string, IStorage> Storages {
		    get {
			    // Hands out a new dictionary, so callers can add or remove keys without touching
			    // the factory's own; the storages inside are the same objects.
			    var result = new Dictionary<string, IStorage>(_storages);

			    return result;
			    }
			    
		}
		
		private bool _hasOldContainers
		{
			// True when the first database container, renamed through RenameOldContainer, is
			// already a registered storage. Load uses this as the sign that legacy containers were
			// loaded.
			get { return _database.Containers.Count > 0 && _storages.ContainsKey(RenameOldContainer(_database.Containers[0])); }
		}
		
		/// <summary>
		/// Copies, like Storages: the dictionary is new, the entries are shared.
		/// </summary>
		public Dictionary<string, LongEntry> Entries{get{return _entries.ToDictionary(x=>x.Key, x=>x.Value);}}
		public Dictionary<string, StringEntry> StringEntries{get{return _stringEntries.ToDictionary(x=>x.Key, x=>x.Value);}}
		
		public IStorage Container(Containers.Models.Storage.Settings settings)
		{
		    // Builds a storage from settings without registering it anywhere.
		    IStorage result = new Storage(settings);
		    
		    return result;
		}

		public IStorage GetSavedContainer(string id)
		{
			IStorage result = default(IStorage);
			
			// Matches on each storage's own Uid instead of the dictionary key. With several
			// matches the last one enumerated wins, and with none the result is null.
			foreach (var container in _storages.Values)
			{
				if (container.Uid == id)
				{
					result = container;
				}
			}

			return result;
		}
		
		public IStorage Container(string id, int length, int unblocked = 0)
		{
			IStorage storage = new Storage(id, length, unblocked);
			// Registering replaces any storage already under this uid.
			_storages[storage.Uid] = storage;
			// More cells are opened only when unblocked exceeds length: for length 6 and unblocked
			// 8, two are opened; for equal or smaller unblocked nothing happens.
			int newOpened = unblocked - length;
			if (newOpened > 0)
			{
				storage.Open(newOpened);
			}

			return storage;
		}

		public CellContainer Cell(Containers.Models.Storage.Settings settings)
		{
			
			CellContainer result = new CellContainer(settings);
			
			// Registered in the container dictionary only; its storage is not added to _storages
			// here.
			_containers[result.Uid] = result;
			
			return result;
		}
		
		public CellContainer Cell(IStorage container)
		{
		    // Only the unlocked cells are taken: a storage with 10 cells of which 4 are unlocked
		    // gives a container of length 4 with 4 unlocked.
		    int length = container.Unlocked;
		    
			CellContainer result = new CellContainer(container.Model, length, container.Unlocked);
			
            _containers[result.Uid] = result;

			return result;
		}

		public StackContainer Stack(Containers.Models.Storage.Settings settings)
		{
			// The new storage stays unregistered; only the stack container built over its unlocked
			// cells is kept.
			Storage storage = new Storage(settings) as Storage;

			int length = storage.Unlocked;

			StackContainer result = new StackContainer(storage, length, storage.Unlocked);

			_containers[result.Uid] = result;

			return result;
		}
		
		public StackContainer Stack(IStorage storage)
		{
			StackContainer result = new StackContainer(storage);

			_containers[result.Uid] = result;

			return result;
		}
		
		public LongEntry Entry(string uid, LongEntry entry)
		{
			_entries[uid] = entry;

			return _entries[uid];
		}

		public StringEntry StringEntry(string uid, StringEntry entry)
		{
			_stringEntries[uid] = entry;

			return _stringEntries[uid];
		}
		
	    public StackContainer SuperStack(Containers.Models.Storage.Settings a, Containers.Models.Storage.Settings b)
	    {
		    Containers.Models.Storage.Settings[] storages = {
			    a,
			    b
		    };
		   
		    // Picks the first settings whose Size equals the largest: sizes 10 and 20 pick the
		    // second, 20 and 20 pick the first.
		    Containers.Models.Storage.Settings super = storages.First(x => x.Size == storages.Max(z => z.Size));
		    
		    IStorage buff = Stack(super);
   
		    // Every other settings is marked hidden, merged into the new stack by uid and then
		    // unregistered from both dictionaries.
		    foreach (var item in storages)
		    {
			    if (item.Uid == super.Uid) continue;
			    item.IsHidden = true;
			    buff.Merge(item.Uid);
			    RemoveContainer(item.Uid);
		    }

		    return buff as StackContainer;
	    }
	    
	    public CellContainer SuperCell(Containers.Models.Storage.Settings a, Containers.Models.Storage.Settings b)
	    {
		    Containers.Models.Storage.Settings[] storages = {
			    a,
			    b
		    };
			
		    // Nothing is built when exactly one of the two is visible and it has no unblocked
		    // cells. A hidden member plus a visible one with UnblockedCells 0 gives null.
		    if (storages.Where(x => !x.IsHidden).ToArray().Length == 1 && storages.Where(x => !x.IsHidden).ToArray()[0].UnblockedCells == 0) return null; 
		    
		    Containers.Models.Storage.Settings super = storages.First(x => x.Size == storages.Max(z => z.Size));
		    
		    IStorage buff = Cell(super);
		    
		    foreach (var item in storages)
		    {
			    if (item.Uid == super.Uid) continue;
			    item.IsHidden = true;
			    buff.Merge(item.Uid);
			    RemoveContainer(item.Uid);
		    }
		    
		    return buff as CellContainer;
	    }
	   
	    
	    public CellContainer MultyCell(params Containers.Models.Storage.Settings[] storages)
	    {
		    // Same guard as SuperCell, over any number of settings. An empty array passes the
		    // guard and then throws in First.
		    if (storages.Where(x => !x.IsHidden).ToArray().Length == 1 && storages.Where(x => !x.IsHidden).ToArray()[0].UnblockedCells == 0) return null; 
		    
		    Containers.Models.Storage.Settings super = storages.First(x => x.Size == storages.Max(z => z.Size));
		    
		    IStorage buff = Cell(super);
		    
		    foreach (var item in storages)
		    {
			    if (item.Uid == super.Uid)
			    {
				    continue;
			    }
			    item.IsHidden = true;
			    buff.Merge(item.Uid);
			    RemoveContainer(item.Uid);
		    }
		    
		    return buff as CellContainer;
	    }
	    
	    public StackContainer SuperStack(IStorage a, IStorage b)
	    {
		    IStorage[] storages = {
			    a,
			    b
		    };
		   
		    // Chooses by the storage models' Size, and the stack is then built from that model's
		    // settings rather than from the storage object.
		    IStorage super = storages.First(x => x.Model.Size == storages.Max(z => z.Model.Size));
		    
		    IStorage buff = Stack(super.Model);
   
		    foreach (var item in storages)
		    {
			    if (item.Uid == super.Uid) continue;
			    item.Model.IsHidden = true;
			    buff.Merge(item.Uid);
			    RemoveContainer(item.Uid);
		    }

		    return buff as StackContainer;
	    }
	    
	    public StackContainer SuperStack(List<IStorage> storages)
	    {
		    #region Temporary
		    
		    // Counts only elements whose runtime type is exactly StackContainer, so subclasses do
		    // not count. The direct merge further down runs only when exactly one is present.
		    if(storages.Where(x=>x.GetType() == typeof(StackContainer)).ToList().Count != 1)
		    {
		    	// With zero or several visible storages, all of them are merged into one cell
		    	// container. That container is initialised and wrapped as a stack, and then its
		    	// uid is removed from both dictionaries.
		    	if (storages.Where(x=> !x.Model.IsHidden).ToList().Count != 1)
		    	{
		    		CellContainer container = MultyCell(storages);
		    		
		    		container.Init();

		    		StackContainer result = Stack(container);
		    		
		    		RemoveContainer(container.Uid);

		    		return result;
		    	}
		    	
		    	// With exactly one visible storage, only it is wrapped as a stack and UpdateBlock
		    	// runs on the result; the hidden ones are left as they are.
		    	if (storages.Where(x=> !x.Model.IsHidden).ToList().Count == 1)
		    	{
		    		IStorage storage = storages.Where(x=>!x.Model.IsHidden).ToList()[0];

		    		StackContainer result = Stack(storage);
		    		
		    		result.UpdateBlock();

		    		return result;
		    	}
		    }

		    #endregion

		    
		    IStorage super = storages.First(x => x.Model.Size == storages.Max(z => z.Model.Size));

		    IStorage buff = Stack(super.Model);

		    foreach (var item in storages)
		    {
			    if (item.Uid == super.Uid) continue;
			    item.Model.IsHidden = true;
			    buff.Merge(item.Uid);
			    RemoveContainer(item.Uid);
		    }

		    return buff as StackContainer;
	    }
		
	    private CellContainer SuperCell(IStorage a, IStorage b)
	    {
		    IStorage[] storages = {
			    a,
			    b
		    };
		   
		    IStorage super = storages.First(x => x.Model.Size == storages.Max(z => z.Model.Size));
		    
		    IStorage buff = Cell(super.Model);
		    
		    foreach (var item in storages)
		    {
			    if (item.Uid == super.Uid) continue;
			    item.Model.IsHidden = true;
			    buff.Merge(item.Uid);
			    RemoveContainer(item.Uid);
		    }
		    
		    return buff as CellContainer;
	    }
		
	    /// <summary>
	    /// The list form used by SuperStack has no visibility guard.
	    /// </summary>
	    private CellContainer MultyCell(List <IStorage> storages)
	    {
		    IStorage super = storages.First(x => x.Model.Size == storages.Max(z => z.Model.Size));
		    
		    IStorage buff = Cell(super.Model);
		    
		    foreach (var item in storages)
		    {
			    if (item.Uid == super.Uid) continue;
			    item.Model.IsHidden = true;
			    buff.Merge(item.Uid);
			    RemoveContainer(item.Uid);
		    }
		    
		    return buff as CellContainer;
	    }
	    
		public void Load(PlayerJson playerJson)
		{
			// The save is read only when its backpack value is not among the database containers;
			// otherwise the method does nothing.
			var firstSave = !_database.Containers.Contains(playerJson.Container.Backpack);
			if (firstSave)
			{
			    foreach (var container in playerJson.Containers)
			    {
			        // The U field picks the shape. Stack and cell entries are rebuilt, which
			        // registers the storage under U, and then refilled cell by cell; any other
			        // entry is rebuilt as a plain storage.
			        if (container.U == "stack")
			        {
			            StackJson stackJson = (StackJson)container;

			            Stack(container);

			            foreach (var cell in stackJson.Items)
			            {
			                _storages[stackJson.U][cell.Index].Put(cell.Value);
			            }
			        }
			        else if(container.U == "cell")
			        {
			            CellJson cellJson = (CellJson)container;

			            Cell(container);

			            foreach (var cell in cellJson.Items)
			            {
			                _storages[cellJson.U][cell.Index].Put(cell.Value);
			            }
			        }
			        else
			        {
			            Container(container);
			        }
			    }
			    
				// After the first pass, a storage under the renamed uid of the first database
				// container marks legacy data; without one, loading ends here.
				firstSave = !_hasOldContainers;
				if (firstSave)
				{
					return;
				}

                // These three run before the rebuild below and look up their storages by renamed
                // uid, so they act on what the first pass registered. Each one re-checks
                // _hasOldContainers.
                ChangeBelt();
                ChangeBulletOnAmmo();
                ChangeBackpack();
                

                

				// The player's main container is replaced by the storage registered under its
				// renamed uid.
				playerJson.Container = (CellJson)_storages[RenameOldContainer(playerJson.Container)];
				foreach (var container in playerJson.Containers)
				{
                    StorageJson storageJson = new StorageJson();
                    
					StackJson stackJson = container as StackJson;
					if (stackJson != null)
					{
						storageJson = stackJson;
						storageJson.U = RenameOldContainer(container);
						

						// A legacy stack is rebuilt at the larger of its length and unblocked
						// count, with all of it unblocked: Length 6 and Unblocked 8 give an 8-cell
						// storage.
						int size = Math.Max(stackJson.Length, stackJson.Unblocked);

						Stack(Container(storageJson.U, size, size));
						
						
						foreach (var cell in stackJson.Items)
						{
							_storages[storageJson.U][cell.Index].Put(cell.Value);
						}
					}
					else if(container as CellsJson !=null)
					{
					  
						CellsJson cellsJson = (CellsJson) container;
						storageJson = cellsJson;
						storageJson.U = RenameOldContainer(container);
						
						Containers.Models.Storage.Settings settings = new Containers.Models.Storage.Settings()
						                                               {
							                                               Uid = storageJson.U,
							                                               UnblockedCells = cellsJson.Unlocked,
							                                               Size = cellsJson.Length

						                                               };
						
						// Each unnecessary thing from the settings that no saved cell holds is
						// added to the player's item list.
						foreach (var unusedThing in settings.UnnecessaryThings)
						{
							if (cellsJson.Items.Any(x => x.Value.Uid == unusedThing.Uid))
							{
								continue;
							}
							
							playerJson.Items.Add(unusedThing);

						}
						
						// Overwrites the registration under the renamed uid with the storage of
						// the new cell container.
						_storages[storageJson.U] = Cell(settings).Storage;

						foreach (var cell in cellsJson.Items)
						{
							// Cells whose item uid is on the UnnecessaryThing list are not
							// restored.
							if (UnnecessaryThing(cell.Value.Uid)) continue;

							_storages[storageJson.U][cell.Index].Put(cell.Value);
						}
					}
					
					
				}
			}

        }
		
		private void ChangeBelt()
		{
			if (!_hasOldContainers) return;

			// The storage rewritten here is database container 14, looked up under its renamed
			// uid.
			var oldStorage = _storages[RenameOldContainer(_database.Containers[14])];

			foreach (var cell in oldStorage)
			{
				// The uid is read once before the switch, so a crossbow_no_ammo turned into
				// crossbow is not then turned into crossbow_loaded in the same pass.
				string uid = cell.Value.Uid;

				if (uid == "water_jug_without_water") continue;

				switch (uid)
				{
					case "crossbow":
						cell.Value.Uid = "crossbow_loaded";
                        break;
					case "crossbow_no_ammo":
						cell.Value.Uid = "crossbow";
                        break;
					                    
                    // Cells with any other uid keep their item and skip the Set below.
                    default:
                        continue;
                        
				}
                
                // Writes the renamed item back into its own cell, keeping its durability.
                oldStorage.Set(cell.Value, cell.Value.Durability, cell.Index);
				
			}
		}

		
		private void ChangeBulletOnAmmo()
		{
			if (!_hasOldContainers) return;

			// Same pattern over database container 13, renaming two bullet uids.
			var oldStorage = _storages[RenameOldContainer(_database.Containers[13])];

			foreach (var cell in oldStorage)
			{
				string uid = cell.Value.Uid;

				switch (uid)
				{
					case "bullet_explosive":
						cell.Value.Uid = "bullet_high_explosive";
						break;

					case "bullet_normal":
						cell.Value.Uid = "bullet_medium";
						break;

                    default:
                        continue;

				}
                
                oldStorage.Set(cell.Value, cell.Value.Durability, cell.Index);
				
			}
		}
		
		private void ChangeBackpack()
		{
			if (!_hasOldContainers) return;

			// Same pattern over database container 12, with a single rename.
			var oldStorage = _storages[RenameOldContainer(_database.Containers[12])];

			foreach (var cell in oldStorage)
			{
				string uid = cell.Value.Uid;

				switch (uid)
				{
					case "geiger_counter":
						cell.Value.Uid = "electronics_necklace";
                        break;
					                    
                    default:
                        continue;
				}
                
                oldStorage.Set(cell.Value, cell.Value.Durability, cell.Index);
				
			}
		}
		
        
        /// <summary>
        /// True for the three uids that Load leaves out of restored cell storages.
        /// </summary>
        private bool UnnecessaryThing(string uid)
        {
            bool result;

            switch (uid)
            {
                case "empty":
                case "soldier_set":
                case "violet":
                    
                result = true;
                    break;
                default:
                result = false;
                    break;
            }

            return result;
        }
		/// <summary>
		/// Maps legacy storage uids to current ones. Two legacy uids share one target, several map
		/// to themselves, and any unlisted uid is returned unchanged.
		/// </summary>
		private string RenameOldContainer(StorageJson storage)
		{
			switch (storage.U)
			{
				case "stuffer":
					return "weapons_box";
				case "pocket_3":
					return "helmet";
				case "pocket_4":
					return "back";
				case "pocket_2":
					return "pistol";
				case "pocket_5":
					return "long_weapon";
				case "pocket_9":
					return "pocket_9";
				case "pocket_8":
					return "pocket_8";
				case "pocket_6":
					return "pocket_6";
				case "pocket_7":
					return "specials";
				case "pocket_10":
					return "pocket_10";
				case "pocket_11":
					return "pocket_11";
				case "inventory":
					return "backpack";
				case "pocket_1":
					return "body";
				case "belt":
					return "belt";
				case "pocket_0":
					return "patrons";
				case "life_support":
				case "pocket_12":
					return "fire";
					
				case "medecine_box":
					return "medecine_box";

				default:
					return storage.U;

			}
		}
		
		public void Save(PlayerJson playerJson)
		{
			// Same first-save test as Load; here it points the player's backpack at the backpack
			// uid.
			var firstSave = !_database.Containers.Contains(playerJson.Container.Backpack);
			if (firstSave)
			{
				playerJson.Container.Backpack = "backpack";
			}

			// The AI controller storage has two spellings: ai_controller among the factory's
			// storages and aicontroller in the JSON list. This block makes sure the list has an
			// aicontroller entry before the loop below removes entries by uid.
			if (!playerJson.Containers.Exists(x => x.U == "aicontroller"))
			{
				if (_storages.ContainsKey("ai_controller"))
				{
					playerJson.Containers.Add(ToStackJson(_storages["ai_controller"]));
					foreach (StackJson container in playerJson.Containers.OfType<StackJson>())
					{
						if((container).U == "ai_controller")
						{
							container.U = "aicontroller";
							break;
						}
					}
				}
				else
				{
					// Container registers a new empty storage under aicontroller, so the loop
					// below also finds it and rewrites its entry.
					IStorage storage = Container("aicontroller", 0);
					StackJson stackJson = new StackJson()
					{
						U = storage.Uid,
						Length = storage.Length,
						Unblocked = storage.Unlocked,
						Items = storage.Items.Select((item, i) => new StackJsonCell()
						{
							Index = i,
							Value = item.Item1
						}).ToList()
					}; 
					
					playerJson.Containers.Add(stackJson);
				}
			}
			
			// Each registered storage must already have an entry in playerJson.Containers with its
			// uid. The old entry is found with First, which throws when there is none, then
			// removed, and a fresh one is added.
			foreach (var container in _storages.Values)
			{
			    switch (container.Uid)
			    {
			        case "aicontroller":
			            
                        playerJson.Containers.Remove(playerJson.Containers.First(x=> x.U == container.Uid));
			             StackJson stackJson = ToStackJson(container);
			             
			             // The aicontroller storage is written back under ai_controller.
			             stackJson.U = "ai_controller";
			             playerJson.Containers.Add(stackJson);
                        
			             continue;
			        
			        case "Equipment_Container":
			            
			            CellsJson cellsJson = new CellsJson();
			            cellsJson.U = container.Uid;
			            
			            cellsJson.Unlocked = container.Unlocked;
			            cellsJson.Length = container.Length;
			            // Indices are assigned before empty cells are filtered out, so the saved
			            // entries keep their positions: cells a, empty, b give entries at 0 and 2.
			            cellsJson.Items = container.Items.Select((item,i) => new CellsJsonEntry{Index = i, Value = new Things.Models.Item(){Uid = item.Item1.Uid,Durability = item.Item1.Durability} }).Where(x=>x.Value.Uid !="empty").ToList();
			            
			            playerJson.Containers.Remove(playerJson.Containers.First(x=> x.U == container.Uid));
			            
			            playerJson.Containers.Add(cellsJson);
			            continue;
			        
			        default:
			            
			            playerJson.Containers.Remove(playerJson.Containers.First(x=> x.U == container.Uid));
			            
			            // Other storages are saved as their model object directly.
			            playerJson.Containers.Add(container.Model);
			            continue;
			        
			    }

			}
		}


		/// <summary>
		/// Both registrations under backpack are dropped, and a fresh cell container of 15 cells,
		/// all unblocked, is registered in the container dictionary.
		/// </summary>
		public void ResizeBackpack(int size)
		{
			RemoveContainer("backpack");
			Cell(new Containers.Models.Storage.Settings()
			{
				Uid = "backpack",
				Size = 15,
				UnblockedCells = 15
			});
		}
		

		public void ResizeStorage(string uid, int size)
		{
			RemoveContainer(uid);
			
			_storages[uid] = Container(uid, size);
		}

		public void RemoveAllContainers()
		{
			_storages["weapons_box"] = null;
			_storages["helmet"] = null;
			_storages["back"] = null;
			_storages["pistol"] = null;
			_storages["long_weapon"] = null;
			_storages["pocket_9"] = null;
			_storages["pocket_8"] = null;
			_storages["pocket_6"] = null;
			_storages["specials"] = null;
			_storages["pocket_10"] = null;
			_storages["pocket_11"] = null;
			_storages["backpack"] = null;
			_storages["body"] = null;
			_storages["belt"] = null;
			_storages["patrons"] = null;
			_storages["life_support"] = null;
			_storages["fire"] = null;
			_storages["pocket_12"] = null;

			// Ends with every storage registration gone; the container dictionary is left as it
			// was.
			_storages.Clear();
		}

		public bool RemoveContainer(string storageUid)
		{
			// Both dictionaries are always tried: _storages.Remove sits left of ||, so it runs
			// even when the first removal succeeded. The result is true if either one held the
			// uid.
			bool result = _containers.Remove(storageUid);
			result = _storages.Remove(storageUid) || result;
			return result;
		}

		/// <summary>
		/// A saved storage rebuilt: its cells, filled from the saved ones, registered under its uid.
		/// </summary>
		public IStorage Container(StorageJson json)
		{
			// A null C gives a zero-length storage, so the fill loop does not run.
			IStorage storage = Container(json.U, json.C?.Length ?? 0);
			for (int i = 0; i < storage.Length; i++)
			{
				storage[i].Put(json.C[i]);
			}

			return storage;
		}

		/// <summary>
		/// Keeps the container under another uid too (a backpack under its kind).
		/// </summary>
		public void RegisterContainer(string uid, AbstractContainer container)
		{
			_containers[uid] = container;
		}

		/// <summary>
		/// Builds and registers the storage from JSON, then wraps its unlocked cells in a cell
		/// container.
		/// </summary>
		public CellContainer Cell(StorageJson json) => Cell(Container(json));

		public StackContainer Stack(StorageJson json) => Stack(Container(json));

		/// <summary>
		/// Lets a bare uid go through the same rename table.
		/// </summary>
		private string RenameOldContainer(string uid) => RenameOldContainer(new StorageJson { U = uid });

		/// <summary>
		/// The saved form of a stack storage.
		/// </summary>
		private static StackJson ToStackJson(IStorage storage) => new StackJson()
		{
			U = storage.Uid,
			Length = storage.Length,
			Unblocked = storage.Unlocked,
			Items = storage.Items.Select((item, i) => new StackJsonCell() { Index = i, Value = item.Item1 }).ToList()
		};

		/// <summary>
		/// The storage of the uid made to hold length cells: the kept one grown (or cut) to it, else a new one.
		/// </summary>
		public IStorage CreateData(string uid, int length)
		{
			if (!_storages.TryGetValue(uid, out var kept) || !(kept is Storage storage))
				return Container(uid, length, length);
			// Growing opens the difference: with a kept length of 5, a request for 8 opens 3,
			// while a request for 3 or 5 goes through Resize.
			if (length > storage.Length)
				storage.Open(length - storage.Length);
			else
				storage.Resize(length);
			return storage;
		}
	}
}
