namespace Survival.Signals
{
    /// <summary>
    /// Starts the search of a place for a construction.
    /// </summary>
    public class FindConstructionPlace : Signal
    {
        public Construct.Model.Construction Construction { get; private set; }

        /// <summary>
        /// Starts the search of a place for the construction.
        /// </summary>
        public void Action(Construct.Model.Construction construction, Containers.Models.Cell cell, System.Action onCancel)
        {
            Construction = construction;
            Invoke();
        }

        public void Dispose()
        {
            Construction = null;
        }
    }
}
