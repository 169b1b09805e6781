namespace Spreadsheets.Stepables
{
    /// <summary>
    /// The state a step runs in (a dialog steps while it shows).
    /// </summary>
    public enum StepState
    {
        DIALOG
    }
}
