namespace Survival.Signals
{
    /// <summary>
    /// Starts the search of a place for a construction.
    /// </summary>
    public class FindConstructionPlace : Signal
    {
        public Construct.Model.Construction Construction { get; private set; }

        /// <summary>
        /// Starts the search of a place for the construction; a cell given holds the building's thing it is built from.
        /// </summary>
        public void Action(Construct.Model.Construction construction, Containers.Models.Cell cell, System.Action onCancel)
        {
            Construction = construction;
            if (construction != null && cell != null)
                construction.Cell = cell;
            Invoke();
        }

        public void Dispose()
        {
            Construction = null;
        }
    }
}
