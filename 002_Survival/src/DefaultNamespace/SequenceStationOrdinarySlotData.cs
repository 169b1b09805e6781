/*
 * Describes one ordinary slot. A null Recipe gives the empty-item icon and a count of 0; otherwise
 * the icon is that of the recipe's first result.
 */
using Survival.Models;

namespace DefaultNamespace
{
    public class SequenceStationOrdinarySlotData
    {
        public string Icon => Recipe == null ?
            ItemsIcons.GetSpriteName(SurvivalItemType.Empty) : 
            ItemsIcons.GetSpriteName(Recipe.Result[0].Thing);
        public StationRecipe Recipe;
        public SequenceStationCellState State;

        public int Count => Recipe?.Count ?? 0;
    }
}
