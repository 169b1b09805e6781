using System;

namespace DefaultNamespace
{
    [Serializable]
    public class SkillLevelValue
    {
        /// <summary>
        /// Player level needed before this skill level can be bought, plus its cost and its price
        /// when paid with a video.
        /// </summary>
        public int PlayerLevel;
        public int Cost;
        public int CostForVideo;
        /// <summary>
        /// The skill effect this level gives, and its value.
        /// </summary>
        public string Effect;
        public float Value;
    }
}
