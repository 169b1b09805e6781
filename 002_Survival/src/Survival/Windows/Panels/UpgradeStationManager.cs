/*
 * Popup controller for upgrading a station. An UpgradeStation signal stores the station instance
 * and its level, which all later methods read. The window is then filled with per-recipe
 * "current>next" bonus labels, the ingredient cost, the upgrade time and a missing-items
 * indicator. When ingredients are confirmed, the view closes and the items are taken from the
 * blocking container. A GameTimer is then started, and its completion raises the station level and
 * records statistics.
 */
using System;
using System.Collections.Generic;
using Acme.Extensions;
using Acme.Gui.Abstractions;
using Acme.Gui.Interfaces;
using Acme.Gui.Signals;
using AdvancedShop.Offers.Things.TryRemove;
using Containers.Controllers;
using DefaultNamespace;
using DG.Tweening;
using Installers;
using Survival.Controllers;
using Survival.Drag.PlayerBackpacks;
using Survival.Models;
using Survival.StationsUpgrades;
using Survival.Views.UIPanels;
using Acme.Localization.Controllers;
using Acme.Utils;
using Things.Models;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using AdvancedShop.Offers.Things;
using Statistics.Signals;
using Zenject;

namespace Survival.Windows.Panels
{
    public partial class UpgradeStationManager : AbstractWindowManager, IPopUp
    {
        private readonly UIUpgradeStationPanel _view;
        private readonly StationManager _stationManager;
        private readonly OnBack _onBack;
        private readonly LocalizationManager _localization;
        private readonly Items _items;
        private readonly PlayerBackpacksManager _playerBackpacksManager;
        private readonly TryRemoveItems _removeItems;
        private readonly GameTimer _gameTimer;
        private readonly Stations _stations;
        private readonly StatisticsAdd _statisticsAdd;
        private readonly FreeUpgrade _freeUpgrade;
        private readonly StatisticsInc _statisticsInc;
        private readonly ContainersProxy _containersProxy;
        private readonly ExtraSettings _extraSettings;
        private readonly EndGameTimer _endGameTimer;
        
        /// <summary>
        /// Only GetBonus builds this, filling Count with minBonusText and Text with a recipe
        /// label's current text.
        /// </summary>
        private class BonusData
        {
            public string Count;
            public string Text;
            
        }

        /// <summary>
        /// Both are overwritten by each UpgradeStation signal, so they describe the most recently
        /// opened station until the next signal.
        /// </summary>
        private StationInstance _instance;
        private int _currentLevel;

        /// <summary>
        /// The container is fetched from the proxy on every call and is used both for the has-items
        /// check and for removing ingredients.
        /// </summary>
        private StackContainer GetContainer()
        {
            return _containersProxy.BlockingStorage<StackContainer>();
        }
            
        public override void Listen()
        {
            On<UpgradeStation>((s) =>
            {
                _instance = s.Instance;
                _currentLevel = s.Instance.stationLevel;
                ShowWindow();
            });
        }

        private void ShowWindow()
        {
            // The scale snaps to 0 with zero duration while the labels are rebuilt and snaps back
            // to 1 at the end, so nothing animates.
            _view.transform.DOScale(0, 0.0f);
            _windowName = "UpgradeStationWindow";
            if (_currentLevel == 1)
            {
                SetRecipesForCollector();
            }
            else
            {
                SetRecipes();
            }

            // This counts every time the window is shown, whether or not an upgrade follows.
            _statisticsInc.Inc(StatisticsType.StationUpgradeCurrent);
            
            _view.transform.DOScale(1, 0.0f);
        }

        /// <summary>
        /// Builds one flat list of decorator values across levels 1 through recipes.Length, reading
        /// recipes[i].bonusText as the cap. SetRecipes indexes this list by level number, which
        /// lines up only when each level contributes exactly one value.
        /// </summary>
        private List<int> GetMaxBonus(List<StationRecipe> list, StationUpgrade[] recipes)
        {
            // A null or empty upgrade array returns null rather than an empty list.
            if (recipes == null || recipes.Length == 0)
            {
                return null;
            }
            
            var result = new List<int>();
            // The loop runs to recipes.Length inclusive; past the last level maxBonus falls back
            // to minBonusText and no upgrade is read.
            for (var i = 1; i <= recipes.Length; ++i)
            {
                var maxBonus = i == recipes.Length ? _view.minBonusText : recipes[i].bonusText;

                foreach (var recipe in list)
                {
                    var upRecipe = i == recipes.Length ? null : recipes[i].FindRecipe(r => r.ingredient == recipe.item);
                    if (upRecipe != null)
                    {
                        // The function chosen by item type can return null, and in that case this
                        // recipe adds nothing.
                        var toAdd = findDecorator(recipe.itemType)(upRecipe,maxBonus);
                        if (toAdd != null)
                            result.Add(toAdd.value);
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Reads recipes[level-1], the current level's data, using minBonusText as the cap. Level
        /// must be at least 1, and SetRecipes calls it only above level 1.
        /// </summary>
        private List<int> GetPreviousBonus(int level, List<StationRecipe> list, StationUpgrade[] recipes)
        {
            var result = new List<int>();
            foreach (var recipe in list)
            {
                var upgradeRecipe = recipes[level-1].FindRecipe(r => r.ingredient == recipe.item);
                if (upgradeRecipe != null)
                {
                    var toAdd = findDecorator(recipe.itemType)(upgradeRecipe, _view.minBonusText);
                    if (toAdd != null)
                        result.Add(toAdd.value);
                }
            }

            return result;
        }

        /// <summary>
        /// Reads recipes[level], the next level's data, using that level's bonusText as the cap, so
        /// level must be below recipes.Length.
        /// </summary>
        private List<int> GetNextBonus(int level, List<StationRecipe> list, StationUpgrade[] recipes)
        {
            var result = new List<int>();
            foreach (var recipe in list)
            {
                var upgradeRecipe = recipes[level].FindRecipe(r => r.ingredient == recipe.item);
                if (upgradeRecipe != null)
                {
                    var toAdd = findDecorator(recipe.itemType)(upgradeRecipe, recipes[level].bonusText);
                    if (toAdd != null)
                        result.Add(toAdd.value);
                }
            }

            return result;
        }

        private void SetRecipes()
        {
            var stationUpgrade = _stationManager.Get(_instance.insId);
            
            var previousCount = 0;
            List<int> previousBonus = null;
            if (_currentLevel > 1)
            {
                previousCount = GetMaxBonus(_instance.availableRecipes, stationUpgrade.recipes)[_currentLevel - 1];
                
                // Once the cap is swapped for minBonusText, the loop's maxCount branch for the
                // left side is reached only if those two view settings are equal.
                if (previousCount == _view.maxCount)
                    previousCount = _view.minBonusText;

                previousBonus = GetPreviousBonus(_currentLevel, _instance.availableRecipes, stationUpgrade.recipes);
            }
            else
            {
                previousCount = _view.minBonusText;
                // There are six placeholders; any labels beyond six fall into the else branch and
                // still get minBonusText.
                previousBonus = new List<int>() {_view.minBonusText, _view.minBonusText, _view.minBonusText, _view.minBonusText,_view.minBonusText, _view.minBonusText};
            }

            var nextCount = GetMaxBonus(_instance.availableRecipes, stationUpgrade.recipes)[_currentLevel];
            var nextBonus = GetNextBonus(_currentLevel, _instance.availableRecipes, stationUpgrade.recipes);
            
            // Each label becomes "left>right". Each side is either the bare bonus, "bonus/cap", or
            // minBonusText when the recipe has no entry. For example, previous 2 with cap 5 and
            // next 3 with cap 8 gives "2/5>3/8".
            for (var i = 1; i <= _view.recipes.Count; ++i)
            {
                if (i <= previousBonus.Count)
                {
                    if (previousCount != _view.maxCount)
                    {
                        _view.recipes[i - 1].SetText(
                            previousBonus[i - 1] == _view.minBonusText
                                ? _view.minBonusText.ToString()
                                : previousBonus[i - 1] + "/" + previousCount);
                    }
                    else
                    {
                        _view.recipes[i - 1].SetText(previousBonus[i - 1].ToString());
                    }
                }
                else
                {
                    _view.recipes[i - 1].SetText(_view.minBonusText.ToString());
                }

                if (i <= nextBonus.Count)
                {
                    if (nextCount != _view.maxCount)
                    {
                        // This appends to the text written a few lines above, so the left side
                        // must be set first in each iteration.
                        _view.recipes[i - 1].SetText(_view.recipes[i - 1].text + ">" +
                                                     (nextBonus[i - 1] + "/" + nextCount));
                    }
                    else
                    {
                        _view.recipes[i - 1].SetText(_view.recipes[i - 1].text + ">" + nextBonus[i - 1]);
                    }
                }
                else
                {
                    _view.recipes[i - 1].SetText(_view.recipes[i - 1].text + ">" + _view.minBonusText.ToString());
                }
            }
            
            // upgradeInfo[upgradeLevel-1] is upgradeInfo[_currentLevel], the same entry
            // RemoveIngredients and StartTimer read. At level 2 the label reads "Lv.3>4".
            var upgradeLevel = _currentLevel + 1;
            var upgradeInfo = stationUpgrade.upgradeInfo[upgradeLevel-1];
            
            _view.ingredientsText.SetText(upgradeInfo.itemsCount.ToString());
            _view.upgradeImage.sprite = _items.Get(upgradeInfo.item.Thing).SmallIcon;
            _view.levelText.SetText($"Lv.{upgradeLevel}>{upgradeLevel+1}");

            // A zero-item upgrade shows "00:00" whatever its time field holds.
            _view.upgradeTime.SetText(upgradeInfo.itemsCount == 0 ? "00:00" : FromSecondToText(upgradeInfo.time));
            
            var hasItems = GetContainer().Count(upgradeInfo.itemType) >= upgradeInfo.itemsCount;
            // The indicator shows only when items are short and the upgrade actually costs
            // something.
            _view.upgradeText.transform.parent.gameObject.SetActive(!hasItems && upgradeInfo.itemsCount > 0);
        }

        private void SetRecipesForCollector()
        {
        }

        private BonusData GetBonus(int level)
        {
            return new BonusData{Count = _view.minBonusText.ToString(), Text = _view.recipes[level].text};
        }

        
        /// <summary>
        /// Hours appear only when non-zero. TimeSpan.Hours excludes whole days, so 3725 gives
        /// "01:02:05", 125 gives "02:05", and 90000 gives "01:00:00".
        /// </summary>
        private string FromSecondToText(int seconds)
        {
            TimeSpan t = TimeSpan.FromSeconds(seconds);
            var hh = t.Hours;
            var mm = t.Minutes;
            var ss = t.Seconds;

            var result = "";
            
            if (hh > 0)
            {
                result = $"{hh.ToString("00")}:{mm.ToString("00")}:{ss.ToString("00")}";
            }
            else
            {
                result = $"{mm.ToString("00")}:{ss.ToString("00")}";
            }

            return result;
        }

        private void OnBack()
        {
            _onBack.Fire();            
        }

        /// <summary>
        /// Called from the timer's completion callback with the captured instance. After the level
        /// rises, it updates the end-game visitor reset, counts the upgrade, clears the
        /// free-upgrade flag and shows the upgrade text's parent.
        /// </summary>
        private void OnUpgrade(StationInstance instance)
        {
            if (instance == null)
            {
                return;
            }
            instance.IncreaseLevel();

            _endGameTimer.UpdateVisitorResetDateTime();
            _statisticsAdd.Add(StatisticsType.StationUpgradeCount);
            _freeUpgrade.SetNotUpgreade();

            _view.upgradeText.transform.parent.gameObject.SetActive(true);
        }
        
        private void RemoveIngredients()
        {
            StationUpgrade stationUpgrade = _stationManager.Get(_instance.insId);
            // _currentLevel indexes upgradeInfo directly, giving the same entry SetRecipes
            // displayed.
            UpgradeInfo upgradeInfo = stationUpgrade.upgradeInfo[_currentLevel];

            var container = GetContainer();

            // When items are short it returns silently, and no items are removed and no timer
            // starts.
            if (container.Count(upgradeInfo.itemType) < upgradeInfo.itemsCount)
            {
                return;
            }
            
            // The async removal is not awaited, so the timer starts right after it is launched.
            _removeItems.WithoutAdvertisementAsync(container, upgradeInfo.itemType, upgradeInfo.itemsCount);
            StartTimer();
            
            TrackStart(upgradeInfo.item.Thing.ToString().Replace(" ", ""), upgradeInfo.itemsCount);
        }
        
        private void OnEnoughIngredients()
        {
            _view.Close();
            // The view is closed before the removal attempt, so it closes even when items turn out
            // to be short.
            RemoveIngredients();
        }
        
        /// <summary>
        /// Запускаем апгрейд
        /// </summary>
        private void StartTimer()
        {
            var stationUpgrade = _stationManager.Get(_instance.insId);
            // The local copy makes the completion callback upgrade this station even if a later
            // UpgradeStation signal replaces _instance before the timer ends.
            var instance = _instance;

            // This stores the finish moment in UTC seconds; with now at 1000 and an upgrade time
            // of 60, it becomes 1060.
            _instance.upgradeUnixTime = TimeManager.UTCProviderUnixSec + stationUpgrade.upgradeInfo[_currentLevel].time;
            
            // The first callback runs on completion and resets the view's timer, while the second
            // decreases the view's countdown.
            _gameTimer.Add(() =>
            {
                OnUpgrade(instance);
                _view.ResetTimer();
            }, () =>
            {
                _view.DecreaseTimer();
            }, 
            TimeSpan.FromSeconds(stationUpgrade.upgradeInfo[_currentLevel].time));
        }
    }
}
