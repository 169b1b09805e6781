/*
 * Config asset that lists the stations with their recipes. Lookups search that list by kind, uid,
 * recipe uid or result item, always taking the first match in list order. A recipe found on no
 * station can still resolve to a fixed tag through the market, mod and backpack-transfer recipes
 * named in the backpack settings. Inject hands the item database on to each station.
 */
using Things.Models;
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.Serialization;

namespace Survival.Models
{
    [CreateAssetMenu(fileName = "Stations", menuName = "Configs/Stations")]
    public class Stations : DownloadableScriptableObject
    {
        [SerializeField] private Drag.ExtendableBackpackSettings _settings;

        [FormerlySerializedAs("List")]
        public List<Station> List;

        public Station Find(string station)
        {
            // Matches on Kind rather than Uid, and returns null when no station has that kind.
            return List.Find(x => x.Kind == station);
        }

        public void Inject(Items db)
        {
            foreach (Station level in List)
            {
                level.Inject(db);
            }
        }

        public void Sort()
        {
            // Builds a new list ordered by Uid and replaces List with it.
            List = List.OrderBy(x => x.Uid).ToList();
        }

        public override void Clear()
        {
            base.Clear();
        }

        public bool IsContaints(string uid)
        {
            return List.Any(x => x.Uid == uid);
        }

        public string GetStationWithRecipe(string recipe)
        {
            // Recipes on stations are checked before the settings' special recipes, so a station
            // recipe with the same uid wins.
            foreach (Station level in List)
            {
                foreach (StationRecipe l in level.Recipes)
                {
                    if (l.Uid == recipe)
                    {
                        return level.Uid;
                    }
                }
            }

            if (recipe == _settings.Market500 || recipe == _settings.Market1000 || recipe == _settings.Market1200)
            {
                return Constants.Tags.Stations.CACHIER;
            }
            
            if (recipe == _settings.ModRecipe)
            {
                return Constants.Tags.Items.STORAGE;
            }

            if (recipe == _settings.TransferBackpack1To2)
            {
                return Constants.Tags.Items.BACKPACK_1;
            }
            
            if (recipe == _settings.TransferBackpack2To3)
            {
                return Constants.Tags.Items.BACKPACK_2;
            }

            // Null when neither a station nor a special recipe matches.
            return null;
        }

        public bool TryGet(string uid, out Station station)
        {
            // A null List gives false here instead of throwing.
            station = List?.Find(x => x.Uid == uid);
            return station != null;
        }

        public StationRecipe GetRecipe(string uid)
        {
            foreach (Station level in List)
            {
                // When several stations hold the uid, the first one in list order wins.
                StationRecipe item = level.Recipes.FirstOrDefault(x => x.Uid == uid);

                if (item != null)
                    return item;
            }

            return null;
        }

        public StationRecipe GetRecipeWithResult(string result)
        {
            foreach (Station level in List)
            {
                // A recipe matches when any of its results is the given item.
                StationRecipe item = level.Recipes.FirstOrDefault(x => x.Result.Any(r => r.Thing == result));

                if (item != null)
                    return item;
            }

            return null;
        }

        /// <summary>
        /// The burners' fuel: by station uid, the seconds an item of fuel burns and how many it takes.
        /// </summary>
        public List<StationSettings> StationsSettings = new List<StationSettings>();

        /// <summary>
        /// The stations, and every station's recipe with the station it is made at.
        /// </summary>
        public List<Station> Models => List;

        /// <summary>
        /// Flattens every station's recipes and pairs each one with its station's Kind. A station
        /// whose Recipes is null adds nothing.
        /// </summary>
        public IEnumerable<RecipeAt> Recipes =>
            System.Linq.Enumerable.SelectMany(List, s => System.Linq.Enumerable.Select(s.Recipes ?? new StationRecipe[0], r => new RecipeAt { Recipe = r, StationName = s.Kind }));

        public class RecipeAt
        {
            public StationRecipe Recipe;
            public string StationName;
            public string UId => Recipe.Uid;
        }
    }
}
