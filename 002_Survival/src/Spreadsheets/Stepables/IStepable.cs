namespace Spreadsheets.Stepables
{
    /// <summary>
    /// Something ticked once a frame through Step; a paused one is skipped.
    /// </summary>
    public interface IStepable
    {
        bool IsPaused { get; }

        void Step();
    }
}
