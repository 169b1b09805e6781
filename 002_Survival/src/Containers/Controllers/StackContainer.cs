/*
 * Adds count-aware operations to a cell container whose cells each hold one thing type up to its
 * MaxQuantity. Put and Remove walk the cells in enumeration order and skip blocked indices. Put
 * fills partly used cells before empty ones, Remove drains matching cells one after another, and
 * both raise OnChanged. GetFitAmount and IsEnoughSpace estimate room along similar rules without
 * changing anything, while Count sums every cell, blocked or not.
 */
using System;

namespace Containers.Controllers
{

    using Models;
    using Things.Enums;
    using Things.Models;
    using System.Collections.Generic;
    using System.Linq;
 
    public partial class StackContainer : CellContainer
    {

    
        /// <summary>
        /// Things whose Placement is all are refused outright. Each unit is placed on its own: into
        /// the first unblocked cell with the same uid and durability that is below MaxQuantity,
        /// else into the first empty unblocked cell. With MaxQuantity 10, one cell at 9 and count
        /// 3, the first unit fills that cell, the second starts an empty one and the third joins it
        /// there.
        /// </summary>
        public bool Put(ThingType value, int count = 1, int durability= 0)
        {    
            bool result = false;

            if(value.Placement == "all")
            {
                return result;
            } 

            for(int i = 0; i < count; i ++)
            {
                bool req = false;
                
                foreach(var item in _items)
                {
                    if(item.Value.Value.Uid == value.Uid && !_model.IsBlocked(item.Value.Index) && item.Value.Value.Durability == durability && item.Value.Value.Quantity < value.MaxQuantity)
                    {
                        result = _items[item.Key].Put();
                        req = true;
                        OnChanged?.Invoke();
                        break;
                    }
                }

                if(req) continue;

                Cell cell = _items.FirstOrDefault(x=> x.Value.Value.IsEmpty && !_model.IsBlocked(x.Value.Index)).Value;
                // A unit with no room is dropped silently. The result reflects only the last put
                // that happened, and OnChanged fires once per placed unit.
                if(cell !=null)
                {
                    result = cell.Put(value, 1, durability);
                    OnChanged?.Invoke();
                }
            }

            
            return result;
        }

        public bool IsEnoughSpace(ThingType value, int count = 1)
        {
            int fitCount = GetFitAmount(value, count);

            bool result = fitCount >= count;

            return result;
        }
        
        /// <summary>
        /// Room for value is the free space in partly filled matching cells plus a full MaxQuantity
        /// for each unblocked empty cell, and a cell with durability 0 also counts as matching.
        /// With MaxQuantity 10, one matching cell at 7 and two empty cells, the result is 3 + 20 =
        /// 23.
        /// </summary>
        public int GetFitAmount(ThingType value, int count)
        {
            int result = 0;

            foreach (var item in _items)
            {
                if(item.Value.Value.Placement == "all") continue;
                if(item.Value.Value.Uid == value.Uid 
                  && !_model.IsBlocked(item.Value.Index) 
                  && (item.Value.Value.Durability == 0 
                      || item.Value.Value.Durability == value.Durability) 
                  && item.Value.Value.Quantity < value.MaxQuantity)
                {
                    result +=value.MaxQuantity - item.Value.Value.Quantity;
                }   
            }

            foreach (var item in _items)
            {
                if(item.Value.Value.Placement == "all") continue;
                bool req = item.Value.Value.Uid == value.Uid 
                           && !_model.IsBlocked(item.Value.Index) 
                           && (item.Value.Value.Durability == 0 
                               || item.Value.Value.Durability == value.Durability) 
                           && item.Value.Value.Quantity < value.MaxQuantity;

                // Skips cells already counted in the first pass, so none is counted twice.
                if(req) continue;

                bool anotherReq = !_model.IsBlocked(item.Value.Index) 
                                  &&  item.Value.Value.Uid == "empty";

                if(!anotherReq) continue;  
                result +=value.MaxQuantity;
            }

            return result;
        }
        

        public Item Head()
        {
            var result = (Item)_items.FirstOrDefault(x=> !x.Value.Value.IsEmpty && !_model.IsBlocked(x.Value.Index)).Value;
            return result;
        }

        public void Select(ThingType value)
        {
            // Selects the first cell whose thing type equals value, then reports the thing types
            // of every selected item.
            Cell cell = _items.FirstOrDefault(x=>x.Value.Value.ThingType == value).Value;
            cell.Select();
            
            OnSelect?.Invoke(Items.Where(x=>x.Value.IsSelected).Select(x=>x.Value.Value.ThingType).ToArray());
        }
        
        /// <summary>
        /// Counts blocked cells too, unlike Put and Remove.
        /// </summary>
        public int Count(ThingType value)
        {
            int result = 0;
            foreach (var item in _items)
            {
                if(item.Value.Value.Uid == value.Uid) result += item.Value.Value.Quantity;
            }

            return result;
        }
        
        public int Count(string Uid)
        {
            int result = 0;
            foreach (var item in _items)
            {
                if(item.Value.Value.Uid == Uid) result += item.Value.Value.Quantity;
            }

            return result;
        }

        public bool Remove(ThingType value)
        {
            bool result = false;
            foreach (var item in _items)
            {
                // Removes from the first unblocked match only; OnChanged fires even when nothing
                // matched.
                if(item.Value.Value.Uid == value.Uid && !_model.IsBlocked(item.Value.Index))
                {
                    item.Value.Remove();
                    result = true;
                    break;
                }
            }   

            OnChanged?.Invoke();
            return result;
        }
        
        /// <summary>
        /// Takes units greedily across matching unblocked cells: asking for 5 with cells of 3 and 4
        /// empties the first, takes 2 from the second and returns true. When the cells hold fewer
        /// in total, all of them are still taken and the result is false, so callers that need
        /// all-or-nothing check Count first.
        /// </summary>
        public bool Remove(ThingType value, int count)
        {
            int removed = 0;
            bool result;
            foreach (var item in _items)
            {
                if(item.Value.Value.Uid == value.Uid && !_model.IsBlocked(item.Value.Index))
                {
                    if(removed + item.Value.Value.Quantity >= count)
                    {
                        item.Value.Remove(count - removed);
                        removed+=count - removed;
                        OnChanged?.Invoke();
                        return true;
                       
                    }
                    removed+= item.Value.Value.Quantity;
                    item.Value.Remove(item.Value.Value.Quantity);
                }
            }
            result = removed == count;
            OnChanged?.Invoke();
            return result;
        }

        public bool IsEnoughResourcesForRecipe(Recipe recipe)
        {
            // True when every ingredient's quantity is covered by Count, which includes blocked
            // cells.
            bool result = recipe.Ingredients.Count(
                x => x.Quantity <= Count(x.ThingType)) == recipe.Ingredients.Length;
            
            return result;
        }

        public int GetFirstIndex(string item)
        {
            // Expects a match: with none, the default pair has a null cell and reading Index
            // throws.
            int result = _items.FirstOrDefault(x=> x.Value.Value.Uid == item && !_model.IsBlocked(x.Value.Index)).Value.Index;
            return result;
        }

        public int GetFirstIndex(ThingUse thingUse)
        {
            int result = _items.FirstOrDefault(x=> x.Value.Value.ThingType.Use == thingUse && !_model.IsBlocked(x.Value.Index)).Value.Index;
            return result;
        }
        
        public Item GetFirstItem(ThingUse thingUse)
        {
            var result = (Item)_items.FirstOrDefault(x=> x.Value.Value.ThingType.Use == thingUse && !_model.IsBlocked(x.Value.Index)).Value;
            return result;
        }
        
        public Item GetFirstItem(string item)
        {
            var result = (Item)_items.FirstOrDefault(x=> x.Value.Value.Uid == item && !_model.IsBlocked(x.Value.Index)).Value;
            return result;
        }
        
        public void Set(ThingType thing, int quantity, int index)
        {
            var cell = _items.First(x => x.Value.Index == index);
            // The quantity argument becomes the new item's durability.
            var buff = ThingsFactory.CreateItem(thing.Uid, durability: quantity);
            cell.Value.Set(buff);

            OnChanged?.Invoke();
        }
    }

}
