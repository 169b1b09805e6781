namespace Survival.Views.HintStatus.Types
{
    /// <summary>
    /// Where on the screen a status hint shows.
    /// </summary>
    public enum HintStatusType
    {
        RIGHT_MIDDLE
    }
}
