using System.Collections.Generic;
using System.Linq;
using Containers.Models;
using Things.Enums;
using Things.Models;

namespace Containers.Controllers{
    public class ContainersProxy {
	    private readonly Adrvertise.AnalyticsRaft _analytics;
        
	    /// <summary>
	    /// Only cells whose resources are marked enough are consumed, and only those used as
	    /// resources, ammo or consumables; cells of any other use are ignored.
	    /// </summary>
	    public void RemoveItems(Cell[] cells, StackContainer container, string placement)
		{
			Cell[] things = cells.Where(x=>x.Value.IsEnoughResources).ToArray();
			
			for (var j = 0; j < things.Length; j++)
			{
				switch (things[j].Value.ThingType.Use)
				{
					case ThingUse.Resource:

						container.Remove(things[j].Value.ThingType, things[j].Value.Quantity);
						break;

					case ThingUse.Ammo:
					case ThingUse.Consumable:

						ThingType thing = things[j].Value.ThingType;
						int quantity = things[j].Value.Quantity;

						container.Remove(thing, quantity);
						break;
				}
			}
	    }
	    

	    /// <summary>
	    /// Each ingredient marked enough is removed by its full quantity; the station and object
	    /// ids are not used here.
	    /// </summary>
	    public void RemoveItems(IEnumerable<Ingredient> ingredients, StackContainer container, string stationId, string objectId)
		{
			var collection = ingredients;

			Ingredient[] things = collection.Where(x=>x.IsEnoughResources).ToArray();
			for (var i = 0; i < things.Length; i++)
			{
				ThingType thing = things[i].ThingType;
				int quantity = things[i].Quantity;

				container.Remove(thing, quantity);
			}
		}
	    
	    

	    
	    public void RemoveItem(ThingType thing, int amount, StackContainer container, string placement)
		{
			container.Remove(thing, amount);
		}

	    /// <summary>
	    /// The player's container a station's panel takes from and gives to; the station's three
	    /// building places; its construction room.
	    /// </summary>
	    [Zenject.Inject] private Survival.Drag.PlayerBackpacks.PlayerBackpacksManager _player;

	    public StackContainer Default => _player.PlayerContainer;

	    public readonly Cell[] Buildings = { new Cell(), new Cell(), new Cell() };

	    public ConstructRoom Construct => _construct ??= new ConstructRoom { Proxy = this };
	    private ConstructRoom _construct;

	    /// <summary>
	    /// The cells at work, as many as the room holds.
	    /// </summary>
	    public class ConstructRoom
	    {
		    public ContainersProxy Proxy;
		    public int Size = 3;
		    public readonly List<Cell> Allocated = new List<Cell>();

		    public bool CanAllocate() => Allocated.Count < Size;

		    public bool TryAllocate(Cell cell, Spreadsheets.Time.BaseTimeProvider time)
		    {
			    if (!CanAllocate() || Allocated.Contains(cell))
				    return false;
			    Allocated.Add(cell);
			    return true;
		    }

		    public bool TryDeallocate(Cell cell, Spreadsheets.Time.BaseTimeProvider time) => Allocated.Remove(cell);

		    /// <summary>
		    /// Takes the stack's things from the player's container; false, taking nothing, when it holds fewer.
		    /// </summary>
		    public bool TryConsume(Survival.Models.LongEntry stack, Spreadsheets.Time.BaseTimeProvider time)
		    {
			    return Items.Instance.GetOrNull(stack.Item) != null && Proxy.Default.Count(stack.Item) >= stack.Count && Proxy.Default.Remove(stack.Item, stack.Count);
		    }

		    /// <summary>
		    /// Stops the cell's job: the cell is freed.
		    /// </summary>
		    public void TryCancel(Cell cell, AdvancedShop.Offers.Things.TryRemove.TryRemoveItems removeItems, DefaultNamespace.ExtraSettings settings, Spreadsheets.Time.BaseTimeProvider time) => TryDeallocate(cell, time);
	    }

	    /// <summary>
	    /// The storage an upgrade takes its things from: the player's container.
	    /// </summary>
	    public T BlockingStorage<T>() where T : class => Default as T;
    }

}
