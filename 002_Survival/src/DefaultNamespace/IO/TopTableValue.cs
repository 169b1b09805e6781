/*
 * One leaderboard row: player id, place, display name and score.
 */
using System;


namespace DefaultNamespace.IO{
   
    [Serializable]
    public class TopTableValue
    {
        public long Id;
        public int Place;
        public string Name;
        public int Score;
    }
}
