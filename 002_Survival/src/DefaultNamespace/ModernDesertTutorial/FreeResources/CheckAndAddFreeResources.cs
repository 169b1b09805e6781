using System.Collections.Generic;
using Containers.Controllers;
using Survival.Controllers;
using Survival.Drag.PlayerBackpacks;

namespace DefaultNamespace.ModernDesertTutorial.FreeResources
{
    /// <summary>
    /// Gives the player a fixed starter set of items straight into the backpacks, never onto the
    /// ground.
    /// </summary>
    public class CheckAndAddFreeResources
    {
        private readonly PlayerBackpacksManager _playerBackpacksManager;
        /// <summary>
        /// Number of cells the temporary backpack container is created with.
        /// </summary>
        private int _forceFillCellCount = 16;

        public void CheckAndAdd()
        {
            var forceSettings = new ForceSettings
            {
                AddToGround = false,
                FillBackpacks = true,
                FillExistsStack = true,
                FirstOnly = false
            };
            var free = new List<ItemForAdd>();
            
            
            // The forceSettings attached here are not read by Add, which passes only name and
            // quantity on to Put.
            var settings = new ItemForAdd("settings_backpack", 1, forceSettings);
            free.Add(settings);
          
            var drillwell = new ItemForAdd("drillwell_tank_backpack", 1, forceSettings);
            free.Add(drillwell);

            var copper = new ItemForAdd("copper_ingot",10, forceSettings);
            free.Add(copper);
            
            var glass = new ItemForAdd("glass",10, forceSettings);
            free.Add(glass);
            
            var resources = new ItemForAdd("small_jar_resource_infinity",1, forceSettings);
            free.Add(resources);
            
            
            Add(free);
        }

        private void Add(List<ItemForAdd> free)
        {
            foreach (var item in free)
            {
                Put(item.Name,item.Quantity);
            }
        }

        /// <summary>
        /// Splits a quantity into single items, e.g. 10 glass becomes ten entries of 1, and adds
        /// them in one call.
        /// </summary>
        private void Put(string item, int quantity)
        {
            // A new container is created for every item type, not shared between them.
            var container = GetContainer();
            var list = new List<ItemForAdd>();
            for (var i = 0; i < quantity; i++)
            {
                list.Add(new ItemForAdd(item, 1, new ForceSettings(){AddToGround = false,FillBackpacks = true,FillExistsStack = true,FirstOnly = false}));
            }
            var play = container.Add(list);
        }

        private StackContainer GetContainer()
        {
            return _playerBackpacksManager.CreateContainer(_forceFillCellCount);
        }
    }
}
