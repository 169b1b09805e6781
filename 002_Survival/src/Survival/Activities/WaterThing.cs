namespace Survival.Activities
{
    /// <summary>
    /// An activity on a thing that holds water: its slot refreshes it as the belt's slots are laid out.
    /// </summary>
    public abstract class WaterThing
    {
        public abstract void Refresh(bool force);
    }
}
