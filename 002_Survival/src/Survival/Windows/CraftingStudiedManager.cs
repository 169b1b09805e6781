/*
 * Runs the studied crafting window. Open records the requested tab and recipe, opens the recipes
 * panel on that tab with an empty info panel, starts the replace signals, sends an open event and
 * shows the window. While it listens, a tab switch closes every panel and opens the one whose Uid
 * matches the tab. A recipe selection closes the toast and fills the info panel, and the close
 * button asks for a critical rating before dispatching back with the window name. Unlisten closes
 * what Open and Listen started, and Dispose releases the replace signals.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Acme.Analytics;
using Acme.Gui.Abstractions;
using Acme.Gui.Controllers;
using Acme.Gui.Interfaces;
using Acme.Gui.Signals;
using Construct.Replace.Signals;
using DefaultNamespace.AdvancedShop.AdvancedShopCraftPanel;
using Installers;
using JetBrains.Annotations;
using RateUs;
using Statistics.Signals;
using Survival.Controllers;
using Survival.Interfaces;
using Survival.Models;
using Survival.Signals;
using Survival.Views;
using UnityEngine;
using Recipe = Things.Models.Recipe;

namespace Survival.Windows
{
    public partial class CraftingStudiedManager : AbstractWindowManager, IOpen<CraftingStudiedManager.CraftOpenValue>, IRootWindow, IDisposable
    {
        [NotNull] private readonly UICraftingView _view;
        [NotNull] private readonly OnBack _onBack;
        [NotNull] private readonly List<ICrafting> _panels;
        [NotNull] private readonly ICrafting _recipes;
        [NotNull] private readonly ICrafting _info;
        [NotNull] private readonly StatisticsInc _statisticsInc;
        [NotNull] private readonly RateUsShow _rateUsShow;
        [NotNull] private readonly RecipeSelect _recipeSelect;
        [NotNull] private readonly TabSwitchNow _tabSwitchNow;
        [NotNull] private readonly ReplaceSignals _replaceSignals;
        /// <summary>
        /// Assigned in Open before SendOpenStatistics reads it, so the open event describes the
        /// current request.
        /// </summary>
        [NotNull] private CraftingStudiedManager.CraftOpenValue _openUid;
        [NotNull] private readonly AdvancedShopCraftPanelManager _craftShop;
        [CanBeNull] private string _currentTab = null;

        public override void Listen()
        {
            base.Listen();
            _view.Toast.Subscribe(_view.Listen);
            // The close button goes back from this window, asking for a rating as it closes.
            _view.Listen(() =>
            {
                Close();
                _onBack.Dispatch(Name);
            });
            _tabSwitchNow.Attach(EnableShopPanel);
            _tabSwitchNow.Check();
            _recipeSelect.Attach(EnableInfoPanel);
            _recipeSelect.Check();
            ShowRightSecond();
        }

        private void ShowRightSecond()
        {
            // The toast appears only when the current tab is the advanced shop craft tab; a null
            // or any other tab leaves it as it is.
            if(_currentTab != null && _currentTab == AdvancedShopCraftPanelTab.TabName)
            {
                _view.Toast.Value.Show();
            }
        }

        private void EnableShopPanel(string newTab)
        {
            _currentTab = newTab;
            // Every panel is closed first, so after ShowRubric only the panel for newTab is open.
            foreach(var open in _panels)
            {
                open.Close();
            }

            BackgroundsSwitch(newTab);
            ShowRubric(newTab);
        }

        private void ShowRubric(string tab)
        {
            Find(tab).Open();
        }

        private void EnableInfoPanel(Recipe obj)
        {
            _view.Toast.Value.Close();
            _info.Open(obj);
        }

        private void SendOpenStatistics()
        {
            var eventStatistics = new ShowEventFactory();
            var fields = new AnalyticsFields();
            // Example: TabSwitch "Tools" and Recipe "Axe" give Id "Tools_X_Axe"; a null TabSwitch
            // gives "Craft" whatever Recipe holds.
            fields.Id = _openUid.TabSwitch != null
                            ? _openUid.TabSwitch + "_X_" + _openUid.Recipe
                            : "Craft";
            fields.Type = "defaults";
            var eventData = eventStatistics.Create(fields);
            _statisticsInc.Send(eventData);
            SendWhatNew();
        }

        public override void Unlisten()
        {
            _replaceSignals.Close();
            _recipes.Close();
            _info.Close();
            _craftShop.Close();
            foreach(var i in _panels)
            {
                i.Close();
            }

            _view.Iron.Close();
            _view.MarginScreen.Close();
            base.Unlisten();
            // The tab and recipe observers are detached only after base.Unlisten, the reverse of
            // Listen, where they are attached after base.Listen.
            _tabSwitchNow.Dettach();
            _recipeSelect.Dettach();
        }

        public void Open(CraftOpenValue value)
        {
            _openUid = value;
            _recipes.Open(value.TabSwitch);
            // The info panel opens with null, so it shows no recipe until a selection reaches
            // EnableInfoPanel.
            _info.Open(null);
            _replaceSignals.Open();
            SendOpenStatistics();
            Show();
        }

        private void Close()
        {
            _rateUsShow.AskUser(RateType.Critical);
        }

        [CanBeNull]
        private ICrafting Find([NotNull] string search)
        {
            return _panels.FirstOrDefault(x => x.Uid == search);
        }

        public void Dispose()
        {
            _replaceSignals.Dispose();
        }

        public partial class CraftOpenValue
        {
            public string TabSwitch;
            public string Recipe;
        }
    }
}
