using UnityEngine;

namespace Statistics
{
    /// <summary>
    /// The player's statistics model: the colour the player is shown in.
    /// </summary>
    public class StatisticsData
    {
        public Color Color;

        /// <summary>
        /// Gives the player a colour of its own the first time.
        /// </summary>
        public void InitColor()
        {
            if (Color == default)
                Color = new Color(Random.value, Random.value, Random.value, 1f);
        }
    }
}
