namespace DefaultNamespace.Survival.Days
{
    public partial class DaysView
    {
        /// <summary>
        /// The state image the sun's progress falls on: the day's progress (0 to 15) split evenly
        /// over the images.
        /// </summary>
        private int OnOffStates(float state)
        {
            var index = (int)(state / (360 / 24f) * _states.Count);
            return UnityEngine.Mathf.Clamp(index, 0, _states.Count - 1);
        }
    }
}
