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
    /// How many cells the grid holds; told as cells are added (how many).
    /// </summary>
    public class GridDeck
    {
        public int CellsCount;

        public event Action<int> OnScaleAdd;
    }
}
