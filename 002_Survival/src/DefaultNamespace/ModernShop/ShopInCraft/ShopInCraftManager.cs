/*
 * Fills a craft-screen shop view with one row per item of the named rubric and asks the shop
 * manager to make a cell for each item.
 */
using DefaultNamespace.ModernShop.Mail;
using Survival.Drag;
using Things.Models;
using UnityEngine;

namespace DefaultNamespace.ModernShop.ShopInCraft
{
    public class ShopInCraftManager
    {
        private readonly ModernShopData _data;
        private readonly ModernShopManager _modernShopManager;
        
        public void CreateShop(ShopInCraftView view, string name = "")
        {
            // List.Find yields null when no rubric has the name, and reading Items then throws.
            var rubric = _data.Rubrics.Find(x => x.Name == name);
            GameObject[] lines = view.CreateLines(rubric.Items.Length);
            for (int i = 0; i < lines.Length; i++)
            {
                _modernShopManager.CreateCellUnit(lines[i], rubric.Items[i], rubric.Name);
            }
        }
    }
}
