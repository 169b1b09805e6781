namespace Survival.Signals
{
    /// <summary>
    /// Starts the search of a place for a construction.
    /// </summary>
    public class FindConstructionPlace : Signal
    {

        public Construct.Model.Construction Construction { get; private set; }
        public Containers.Models.Cell Cell { get; private set; }
        public System.Action OnCancel { get; private set; }

        /// <summary>
        /// Starts the search of a place for the construction, from the cell when one is given; onCancel
        /// runs when the search is given up.
        /// </summary>
        public void Action(Construct.Model.Construction construction, Containers.Models.Cell cell, System.Action onCancel)
        {
            Construction = construction;
            Cell = cell;
            OnCancel = onCancel;
            Invoke();
        }

        public void Dispose()
        {
            Construction = null;
            Cell = null;
            OnCancel = null;
        }
    }
}
