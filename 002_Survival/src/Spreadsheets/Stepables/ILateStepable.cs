namespace Spreadsheets.Stepables
{
    /// <summary>
    /// Something ticked once a frame through LateStep, after every Step.
    /// </summary>
    public interface ILateStepable
    {
        bool IsPaused { get; }

        void LateStep();
    }
}
