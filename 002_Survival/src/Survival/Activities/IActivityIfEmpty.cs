namespace Survival.Activities
{
    /// <summary>
    /// The activity done when the hands are empty.
    /// </summary>
    public interface IActivityIfEmpty
    {
        bool IsEmpty();
    }
}
