/*
 * Prepares the window for sailing to a chosen island. Open first selects the island and its energy
 * in the islands system. It then fills in the name, description and icon, the blocked state, the
 * trophies and the enemies. Last, it records a tutorial statistic that depends on whether the
 * island has enemies. Go and acceleration override the base handlers: Go sails out to the island
 * in use, and acceleration records a gold spending statistic at the acceleration cost from the
 * islands system.
 */
using System.Linq;
using Zenject;

using Acme.Gui.Interfaces;

using Survival.Islands.ResOnIsland.Model;


using Survival.Controllers;
using Survival.Islands.Data;
using Survival.Islands.Data.Enemies;
using Survival.Ai.Enemy.Models;
using Survival.GlobalMap.Data;
using Survival.Signals;
using UnityEngine;


using Statistics;
using Statistics.Signals;

namespace Survival.Islands.View.Windows.MapWindows.SwimIsland
{
    public class SwimIslandManager : MapWindowBaseManager, Acme.Gui.Interfaces.IOpen<SwimIslandValue>
    {
        private readonly SwimIslandView _view;
        private readonly ResOnIslandData _resOnIslandData;
        private readonly IslandPrefabs _islands;
        private readonly IslandsSystem _islandsSystem;
        private readonly IslandCheckConditions _checkConditions;
        private readonly PlayerManager _playerManager;
        private readonly IslandRequired _islandsDB;
        private readonly EnemiesOnIslands _enemyOnIsland;
        private readonly EnemyModels _enemies;
        private readonly StatisticsAdd _statisticsAdd;
        
        /// <summary>
        /// SetEnemies sets this and the end of Open reads it, so it always refers to the island
        /// opened last.
        /// </summary>
        private bool _islandWithEnemies;
        
        protected override void OnAcceleration() => _playerManager.Player.AddResourceNeedStatistic(new BudgetResourceNeedStatistics(TypeResource.Gold, _islandsSystem.GetAccCost(), FFG.ItemId.USERIF, 
                                                                      FFG.ItemId.GOLD));
        protected override void OnGo() => Models.SailOut.Go(_islandsSystem.Using);
        private void OfferCheck()
        {
            // The OfferId of the island in use becomes the id of the new offer.
            var offer = _islandsSystem.Using.OfferId;
            _districtOffers.Check(() => UpdateBackButtonView());

            // The new offer gets a number one higher than the largest existing one. For example,
            // numbers 3 and 7 give 8; the first offer gets 1.
            _playerManager.Player.Offer.Data.Add(new Offer(offer, _playerManager.Player.Offer.Data.Select(value => value.Number).DefaultIfEmpty().Max() + 1));
        }

        private void SetIslandData(Index island)
        {
            var islandDB = _islandsDB.Get(island);
            var islandPrefab = _islands.GetBy(island);
            var lang = _localization.LanguageToPrefix();

            _view.SetIslandData(islandDB.Name.Local(lang), islandDB.Description.Local(lang), islandPrefab.Icon);
        }
        private void SetBlocked(Index index)
        {
            // Both checks run. When both hold, the tutorial text is written second and replaces
            // the coming-soon text.
            if (IsBlockedBySoon(index)) _view.SetBlockedBySoon(_localization.GetCoomingSoonText());
            if (IsBlockedByTutorial(index)) _view.SetBlockedBySoon(_localization.GetPassTutorialToOpen());
        }
        private void SetTrophies(Index island)
        {
            // An opened island shows the resources of the island in use. A closed island shows its
            // maximum trophies if it can be seen after passing, and otherwise its possible
            // trophies from the database. A closed island also runs OfferCheck, so each opening
            // adds one more offer.
            if (_checkConditions.Opened(island)) _view.SetTrophies(_islandsSystem.Using.Resources);
            else
            {
                _view.SetTrophies(_checkConditions.SeeAfterPass(island)
                    ? _checkConditions.GetMaximumTrophies(island)
                    : _islandsDB.Get(island).PossibleTrophies.ToList());
                OfferCheck();
            }
        }
        
        private void SetEnemies(Index island)
        {
            _islandWithEnemies = IslandWithEnemies(island);
            if (_islandWithEnemies)
            {
                // Enemies from Check and GetBy are merged and duplicates removed before mapping to
                // names, so an enemy in both lists gets a single icon.
                _view.SetEnemies(_enemyOnIsland.Check(island).Concat(_enemyOnIsland.GetBy(island)).Distinct()
                    .Select(enemy => _enemies.GetBy(enemy).EnemyName).ToList());
                // SetEnemies runs after SetBlocked, so this call settles the final state of the Go
                // button. With enemies, Go is hidden while the tutorial blocks the island; without
                // enemies, Go is shown.
                _view.ShowGoButton(!IsBlockedByTutorial(island));
            }
            else _view.ShowGoButton(true);
        }
        
        /// <summary>
        /// True when the enemies on islands name any enemy for the island.
        /// </summary>
        private bool IslandWithEnemies(Index island) => _enemyOnIsland.GetBy(island).Any();
        private bool IsBlockedBySoon(Index island) => _checkConditions.Opened(island) == false && _checkConditions.SeeAfterPass(island) == false;
        /// <summary>
        /// Whether the tutorial blocks the island comes straight from TimeFurthest.
        /// </summary>
        private bool IsBlockedByTutorial(Index island) => _checkConditions.TimeFurthest(island);

        public void Open(SwimIslandValue value)
        {
            var island = value.Island;
            // Use has to come first, because SetTrophies, OfferCheck and OnGo all read
            // _islandsSystem.Using.
            _islandsSystem.Use(island, value.Energy);
            
            SetIslandData(island);
            SetBlocked(island);
            
            SetTrophies(island);
            SetEnemies(island);
            
            if(_islandWithEnemies) _statisticsAdd.Add(TutorialAction.GoToIslandWithEnemy);
            else _statisticsAdd.Add(TutorialAction.IslandsForASwim);
        }
    }
}
