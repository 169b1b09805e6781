/*
 * Builds the five timeline entries a sequence station's marker draws: each occupied cell keeps its
 * own start, and each empty one is placed right after the previous entry. Durations come from the
 * station's maximum hours minus its time and each recipe's time, and cells come from the station's
 * stored cell entries. A station that can't be found or has no recipes yields an empty array.
 */
using Containers.Models;
using Survival.Models;
using System.Collections.Generic;
using System.Linq;
using Things.Models;
using UnityEngine;

namespace Markers.WinkSystem.StationProgress
{
    public class StationProgressDataGetterForSequenceStation
    {
        private readonly Stations _stations;
        private readonly Items _items;

        public LongEntry[] GetData(StationInstance station)
        {
            List<int> durations = GetDurations(station);

            if (durations == null)
                return new LongEntry[0];

            Cell[] cells = GetCells(station);

            // Durations are read by the same index as the slot, so recipe i pairs with slot i.
            LongEntry[] dataMas = new LongEntry[cells.Length];

            // An empty first slot starts at 0 with a placeholder length of 1000, which the next
            // empty slot then chains from.
            dataMas[0] = new LongEntry()
            {
                current = cells[0] == null || cells[0].current == 0 ? 0 : cells[0].StartProduce,
                max = cells[0] == null || cells[0].current == 0 ? 1000 : durations[0]
            };


            for (int i = 1; i < cells.Length; i++)
            {
                if (cells[i] != null && cells[i].current != 0)
                {
                    dataMas[i] = new LongEntry() { max = durations[i], current = cells[i].StartProduce };
                    continue;
                }


                // Chains an empty slot after the previous one: from.current 500 and from.max 200
                // give a start of 700.
                LongEntry from = dataMas[i - 1];

                long start = from.current + from.max;

                dataMas[i] = new LongEntry() { max = durations[i], current = start };
            }

            return dataMas;
        }

        private List<int> GetDurations(StationInstance station)
        {
            Station uStation;
            bool isOK = _stations.TryGet(station.Name, out uStation);

            IReadOnlyList<Survival.Models.StationRecipe> recipes = GetRecipes(station);

            if (isOK == false || recipes == null)
            {
                Debug.LogError($"Get recipes fail->{station.Name}");
                return null;
            }

            List<int> mas = new List<int>();

            // For example, MaxHours 3, hours 1, minutes 10 and seconds 0 give 7800 seconds; a
            // recipe of 1 h 0 min 30 s then leaves 4170.
            int sumHours = (uStation.MaxHours - station.hours);

            for (int i = 0; i < recipes.Count; i++)
            {
                int sumSeconds = sumHours * 3600 + station.minutes * 60 + station.seconds;
                Survival.Models.StationRecipe recipe = recipes[i];
                sumSeconds -= recipe.seconds;
                sumSeconds -= recipe.minutes * 60;
                sumSeconds -= recipe.hours * 3600;

                // Negative results become 0, so every recipe still gets exactly one entry.
                if (sumSeconds >= 0)
                    mas.Add(sumSeconds);
                else
                    mas.Add(0);
            }

            return mas;
        }

        private List<Survival.Models.StationRecipe> GetRecipes(StationInstance station)
        {
            // An empty station has no recipes, which makes GetDurations log an error and return
            // null.
            if (station.IsEmpty == true)
                return null;

            return new List<Survival.Models.StationRecipe>(station.Recipes);
        }

        public Cell[] GetCells(StationInstance station)
        {
            Cell[] cells = new Cell[5];

            if (station.IsEmpty == false)
            {
                for (int i = 0; i < cells.Length; i++)
                {
                    LongEntry entry = station.StationCells[i];
                    // A slot with no length or no current value stays null, which GetData treats
                    // as an empty slot.
                    bool isEmpty = (entry.max == 0 || entry.current == 0);

                    if (isEmpty == true)
                        continue;
                    else
                        cells[i] = new Cell(station.StationCells[i]);
                }
            }           

            return cells;
        }
    }
}
