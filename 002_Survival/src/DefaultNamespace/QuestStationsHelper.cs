/*
 * Turns station and recipe events into quest stats and statistics signals, remembers for each
 * station whether its free speed-up was used, and picks a random recipe to cook for free. Each
 * instance makes its own signals and QuestManager, and the speed-up record lives only in memory
 * for as long as the instance does.
 */
using System.Collections.Generic;
using Quests;
using Statistics.Signals;
using Survival.Models;
using UnityEngine;

namespace DefaultNamespace
{
    public class QuestStationsHelper
    {
        private readonly StatisticsHappened _statisticsHappened = new StatisticsHappened();
        private readonly StatisticsInc _statisticsInc = new StatisticsInc();
        private readonly QuestManager _questManager = new QuestManager();

        /// <summary>
        /// A station with no entry has not used its free speed-up yet.
        /// </summary>
        private readonly Dictionary<string, bool> _isSpeedUpAlready = new Dictionary<string, bool>();

        public void OpenRecipe(string recipeUid)
        {
            _statisticsInc.Send(StatisticsInc.OPEN_RECIPE_LIST);
            _statisticsHappened.Send($"{StatisticsHappened.OPEN_RECIPE} : {recipeUid}");
        }

        public void ResetRecipe()
        {
            
        }

        public void OpenStation(string name)
        {
            _questManager.SendStat(StatType.OPEN_STATION, name);
        }

        public void CloseStation()
        {
            // Closing a station clears the COOK stats that Cook sent.
            _questManager.ClearStatsByType(StatType.COOK);
        }
        
        public void Cook(string stationName, string recipe)
        {
            _questManager.SendStat(StatType.COOK, stationName);
            Debug.Log($"[((COOK))] : {recipe}");
        }

        public void RecipeProgress(string item, bool isDone)
        {
            _questManager.SendStat(isDone ? StatType.RECIPE_COMPLETED : StatType.RECIPE_STARTED , item);
        }
        
        public void TakeReady(string stationName, string recipe)
        {
            _questManager.SendStat(StatType.GET_READY ,$"{stationName} : {recipe}");
        }
        
        public bool IsFreeSpeedUp(string stationName)
        {
            if (!_isSpeedUpAlready.ContainsKey(stationName))
            {
                return true;
            }

            return !_isSpeedUpAlready[stationName];
        }

        public void FreeSpeedUpDone(string stationName)
        {
            // Clears the COOK stats, then marks the station so IsFreeSpeedUp returns false for it.
            _questManager.ClearStatsByType(StatType.COOK);
            
            if (_isSpeedUpAlready.ContainsKey(stationName))
            {
                _isSpeedUpAlready[stationName] = true;
            }
            else
            {
                _isSpeedUpAlready.Add(stationName, true);
            }
        }

        /// <summary>
        /// Candidates are the station's recipes whose open condition is false. On free-cooking
        /// stations, the source recipe and recipes already cooked for free are dropped. On other
        /// stations, recipes exploded in this location are removed, and for stations listed in
        /// FreeCookSequenceStations only the recipes named for that station in
        /// CloseReceiptsInStations remain. Example: three closed recipes on a free-cooking station,
        /// one of them already in FreeCookRecipes, leave two candidates, picked with index 0 or 1.
        /// </summary>
        public StationRecipe GetFreeRecipe(string stationName, StationRecipe fromRecipe)
        {
            var stationRecipesLeft = fromRecipe.StationData.StationRecipes.FindAll(x => !x.OpenCondition.Open);
            if (stationRecipesLeft.Count > 0)
            {
                var characterData = fromRecipe.SurvivalMainCharacter.CharacterData;
                if (fromRecipe.StationData.FreeCooking)
                {
                    stationRecipesLeft = stationRecipesLeft.FindAll(x => x != fromRecipe && !characterData.FreeCookRecipes.Contains(x.Item.Uid));
                }
                else
                {
                    stationRecipesLeft.RemoveAll(x => fromRecipe.SurvivalMainCharacter.CharacterData.ExplodedItemsInThisLocation.Contains(x.Item.Uid));

                    var sequenceStations = fromRecipe.SettingsManager.ExtraSettings.FreeCookSequenceStations;
                    if (sequenceStations.Contains(stationName))
                    {
                        // The dictionary indexer throws KeyNotFoundException when the station has
                        // no entry.
                        var targetRecipes = characterData.CloseStationRecipePoint.CloseReceiptsInStations[stationName];
                        stationRecipesLeft = stationRecipesLeft.FindAll(x => targetRecipes.Contains(x.Item.Uid));
                    }
                }
                // The source recipe is recorded whenever candidates existed, even when filtering
                // leaves none and null is returned.
                characterData.FreeCookRecipes.Add(fromRecipe.Item.Uid);
                return stationRecipesLeft.Count > 0 ? stationRecipesLeft[Random.Range(0, stationRecipesLeft.Count)] : null;
            }

            return null;
        }

        /// <summary>
        /// The quest steps of the ingredient mixer: opened (when its operation started, ms), a mix made
        /// by the player.
        /// </summary>
        public Operation OnIngredientMixerOpenOperation = new Operation();
        /// <summary>
        /// Unlike the open operation, this one starts as null and must be assigned before use.
        /// </summary>
        public Operation OnIngredientMixerCreate;

        public class Operation
        {
            public long StartTimeSpan;
            public bool CreateByUser;
            /// <summary>
            /// Settable only through Complete, so it goes from false to true once and never back.
            /// </summary>
            public bool IsComplete { get; private set; }

            public void Complete() => IsComplete = true;
        }
    }
}
