namespace Survival.Signals
{
    /// <summary>
    /// A special item was added.
    /// </summary>
    public class AddSpecialItem : Signal
    {
        public void Dispatch(Drawers.Metadata metadata, string uid) => Dispatch();
    }
}
