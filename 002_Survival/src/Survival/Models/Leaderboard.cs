/*
 * Holds leaderboard entries. Generate writes the score into one randomly chosen entry, sorts the
 * entries highest first, renumbers their positions and then calls Save.
 */
using Acme.Cloud.DataService.Interfaces;
using System;

namespace Survival.Models
{
    public class Leaderboard
    {
        private readonly Nicknames _nicknames;
        private readonly IDataService _db;
        public LeaderboardEntry[] Entries { get; private set; }

        private void Save()
        {
        }

        public void Load(int count, long score)
        {
        }

        private void Generate(int count, long score)
        {
            Entries[UnityEngine.Random.Range(0, Entries.Length)].Score = (int)score;

            // The comparer compares y to x, so the sort is descending: scores 50, 90, 70 become
            // 90, 70, 50.
            Array.Sort(Entries, (x, y) => y.Score.CompareTo(x.Score));
            // Positions are zero-based and follow the sorted order, so the top score gets 0.
            for (int i = 0; i < Entries.Length; ++i)
                Entries[i].Position = i;

            Save();
        }
    }
}
