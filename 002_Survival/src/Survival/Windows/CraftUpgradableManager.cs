/*
 * Runs the upgradable crafting window. Open stores an optional recipe and shows the window. Listen
 * reads that recipe, clears it and decides what the recipes panel shows. With a recipe, the
 * station currently opened in StationManager opens on that recipe, the recipe becomes the flashing
 * one and the install tab's background is used. Without one, the panel of the first upgradable
 * shop craft panel opens. Unlisten removes the back subscription and closes the recipes panel, the
 * info panel if set and every listed panel.
 */
using System.Collections.Generic;
using System.Linq;
using Acme.Gui.Abstractions;
using Acme.Gui.Interfaces;
using Acme.Gui.Signals;
using DefaultNamespace;
using DefaultNamespace.Survival.SequenceStation.StationUpgradePanel;
using Installers;
using JetBrains.Annotations;
using RateUs;
using Statistics.Signals;
using Survival.Controllers;
using Survival.Views;
using UnityEngine;
using ICrafting = Survival.Interfaces.ICrafting;

namespace Survival.Windows
{
    public class CraftUpgradableManager : AbstractWindowManager, IRootWindow, IOpen<CraftUpgradableManager.Data>
    {
        [NotNull] private readonly UICraftUpgradableView _view;
        [NotNull] private readonly OnBack _onBack;
        [NotNull] private readonly List<ICrafting> _panels;
        [NotNull] private readonly ICrafting _recipes;
        [NotNull] private readonly StationManager _stationManager;
        [NotNull] private readonly QuestStationsHelper _questStationsHelper;
        [NotNull] private readonly StatisticsAdd _statisticsAdd;
        [NotNull] private readonly IPanel _shopButtonPanel;
        [NotNull] private readonly IPanel _processesViewPanel;
        [NotNull] private readonly StationUpgradePanelManager _stationUpgrade;

        [CanBeNull] private ICrafting _info = null;

        /// <summary>
        /// Set only in Listen: it is reset to null on each pass, then set to the recipe from Open's
        /// data when there is one.
        /// </summary>
        [CanBeNull] private string _flashingRecept = null;
        [NotNull] private string _recept;

        public override void Listen()
        {
            base.Listen();
            _onBack.Subscribe(Close);
            // Matches any subclass of AbstractUpgradableShopCraftPanel.
            // When none is found the uid is null.
            var recipesPanel =
                _panels.FirstOrDefault(x => x is AbstractUpgradableShopCraftPanel);
            if(_recept == null)
            {
                _recipes.Open(Find(recipesPanel?.Uid)?.Uid);
            }
            else
            {
                _recipes.OpenStation(_stationManager.Opened.Uid, _recept);
            }

            _flashingRecept = null;
            if(_recept != null)
            {
                _recipes.Open(_recept);
                _flashingRecept = _recept;
                BackgroundsSwitch(TabInstall.TabName);

                // Clearing _recept means a later Listen with no new Open falls back to the default
                // shop panel instead of reopening the same recipe.
                _recept = null;
            }
            else
            {
                _recipes.Open(Find(recipesPanel?.Uid)?.Uid);
                BackgroundsSwitch(recipesPanel?.Uid);
            }
        }

        public override void Unlisten()
        {
            _onBack.Unsubscribe(Close);
            _recipes.Close();
            _info?.Close();
            foreach(var i in _panels)
            {
                i.Close();
            }

            // base.Unlisten runs last, after all owned panels are closed.
            base.Unlisten();
        }

        private void Close()
        {
            Hide();
        }

        /// <summary>
        /// Returns the first panel whose Uid equals search, or null when none matches.
        /// </summary>
        [CanBeNull]
        private ICrafting Find([NotNull] string search)
        {
            return _panels.FirstOrDefault(x => x.Uid == search);
        }

        public void Open(Data data)
        {
            _recept = data.Recept;
            Show();
        }

        public class Data
        {
            public string StationUid;
            public string Recept;
        }

        /// <summary>
        /// The window's shade shows behind whichever tab is open, until the window hides.
        /// </summary>
        private void BackgroundsSwitch(string tab)
        {
            if (!Background.IsShown)
                Signal(Background.Show());
        }
    }
}
