/*
 * Opens the funded box popup. Open stores the success callback. Show fills the view from the
 * player's level, the container storage and the shop's price before showing. The buy button
 * forwards to FundedBoxShop.Buy with that level and callback.
 */
using System;
using Containers;
using DefaultNamespace.Exp;
using Survival.Controllers;
using Survival.Widgets;
using Survival.Widgets.UI;
using UnityEngine;

namespace DefaultNamespace.ModernShop.FundedBox
{
    public partial class FundedBoxWindowManager : Acme.Gui.Abstractions.AbstractWindowManager, Acme.Gui.Interfaces.IPopUp, Acme.Gui.Interfaces.IOpen<Action>
    {
        private readonly FundedBoxWindow _view;
        private readonly Acme.Gui.Signals.OnBack _onBack;
        private readonly PlayerManager _playerManager;
        private readonly ExpData _expData;
        private readonly Acme.Localization.Controllers.LocalizationManager _localization;
        private readonly FundedBoxShop _fundedBoxShop;
        private readonly FundedBoxContainer _fundedBoxContainer;

        private int _userLevel;
        private IStorage _storage;
        private Action _onBuySuccessful;

        public override void Show()
        {
            // Parameters are set before base.Show, so the view is already filled when it appears.
            SetParameters();
            base.Show();
        }

        private void SetParameters()
        {
            _userLevel = _playerManager.Level;
            _storage = _fundedBoxContainer.GetContainer();
            SetItems();
            SetExp();
            SetPrice(_fundedBoxShop.GetPrice(_userLevel));
        }

        private void SetPrice(string price)
        {
            _view.SetPrice(price);
        }

        private void SetItems()
        {
           _view.SetItems(_storage, GetNextItem());
        }

        private void SetExp()
        {
            var level = _playerManager.Level;
            var exp = _playerManager.GetExperience();
            
            // Experience is shown within the current level: with table values 100 and 250 and 160
            // experience, the bar reads 60/150. The table needs an entry for level + 1.
            var maxForLevel = _expData.ExpTable[level + 1] - _expData.ExpTable[level];
            _view.SetExp(exp - _expData.ExpTable[level], maxForLevel);
        }
        
        public override void Listen()
        {
            _view.Listen(OnClose, OnBuy);
        }
        
        private void OnBuy()
        {
            // Uses the level captured at Show and the callback from Open; if Open was never
            // called, the callback is null.
            _fundedBoxShop.Buy(_userLevel, _onBuySuccessful);
        }

        public void Open(Action value)
        {
            _onBuySuccessful = value;
        }

        private string GetNextItem() => _fundedBoxContainer.GetNextItem(_userLevel);

        private void OnClose() => Hide();
    }
}
