namespace Survival.Signals
{
    /// <summary>
    /// Locks or frees the player's input: one source at a time (Invoke with the source and whether
    /// it is locked), all of it (LockedInput / ReLockedInput, read through stopInput), or while a
    /// construction is being placed (Construct).
    /// </summary>
    public class LockInput : Signal<InputSources, bool>
    {
        public bool stopInput;

        private bool _construct;

        public void LockedInput()
        {
            stopInput = true;
        }

        public void ReLockedInput()
        {
            stopInput = false;
        }

        public void Construct(bool value)
        {
            _construct = value;
        }
    }
}
