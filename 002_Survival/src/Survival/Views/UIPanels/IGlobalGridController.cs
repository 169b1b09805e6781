using System;

namespace Survival.Views.UIPanels
{
    /// <summary>
    /// The player's grid the station panels share: its deck.
    /// </summary>
    public interface IGlobalGridController
    {
        GridDeck Deck { get; }
    }

    /// <summary>
    /// How many cells the grid holds; told as cells are added.
    /// </summary>
    public class GridDeck
    {
        public int CellsCount;

        public event Action<int> OnScaleAdd;

        public void ScaleAdd(int count)
        {
            CellsCount += count;
            OnScaleAdd?.Invoke(count);
        }
    }
}
