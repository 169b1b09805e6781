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
    }

}
