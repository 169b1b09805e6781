/*
 * Keeps the player's watch count in _watch and spends it on resurrection. IsWatchEnough compares
 * the count with WATCH_FOR_RESURRECTION, and GetWatchForResurrection subtracts that amount and
 * then calls Save.
 */
using Acme.Cloud.DataService.Interfaces;
using global::Survival.Models;
using Acme.Cloud.DataService;

namespace DefaultNamespace.Survival.GameOver
{
    public class WatchManager
    {
        public int Watch => _watch;

        private const int WATCH_FOR_RESURRECTION = 1;

        private readonly IDataService _dataService;
        private readonly StartIngridients _startIngridients;

        private int _watch = 0;
        private const string SAVE_KEY = "what.the.shit";

        public bool IsWatchEnough() => _watch >= WATCH_FOR_RESURRECTION;

        /// <summary>
        /// Does not check the balance itself, so callers test IsWatchEnough first. Starting from 0,
        /// the count would become -1.
        /// </summary>
        public void GetWatchForResurrection()
        {
            _watch -= WATCH_FOR_RESURRECTION;
            Save();
        }

        public void Add(int amount)
        {
        }

        void Save()
        {
        }

        void Load()
        {
        }
    }
}
