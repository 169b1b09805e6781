namespace Survival.Signals
{
    /// <summary>
    /// The player left (true) or came back to (false) the raft.
    /// </summary>
    public class PlayerOutRaft : Signal<bool>
    {
    }
}
