/*
 * The burner window's view: it hosts the fuel drag container, the burn button and animator, and
 * two fill bands for current and projected fuel. A controller feeds it the fuel storage, callbacks
 * and score ratios. SetScore only records a target, and Update animates the current band toward it
 * frame by frame, while SetFutureScore sets its band at once.
 */
using System;
using System.Collections.Generic;
using Acme.Gui.Abstractions;
using Acme.Localization.Controllers;
using Containers;
using Survival.Widgets;
using Survival.Widgets.UI.Button.Interfaces;
using UnityEngine;
using UnityEngine.UI;
using Zenject;

namespace Survival.Windows.Panels.NewStations.Burner
{
    public class BurnerPanel : AbstractPanel
    {
        [SerializeField]
        private UIDragContainerDisplay _dragContainer;
        [SerializeField]
        private Text _flyTimeText;
        [SerializeField]
        private UISwitchButton2 _burnButton;
        [SerializeField]
        private Animator _burnAnimator;
        [SerializeField, Header("-- score band --")]
        private Image _scoreBand;
        [SerializeField]
        private float _speedChangeScoreBand;
        [SerializeField]
        private Image _futureScoreBand;

        [Inject]
        private LocalizationManager _localization;
        
        private bool _isFillScoreBand;
        private float _newFillAmountScoreBand;

        public void SetInventory(IStorage storage)
        {
            _dragContainer.Initialize(storage);
            RefreshInventory();
        }

        public void RefreshInventory()
        {
            _dragContainer.Refresh();
        }

        public void SetScore(int score, int max)
        {
            // Score over max as a float ratio, e.g. 3 of 4 cells gives a target of 0.75.
            var value = (float)score / max;
            _newFillAmountScoreBand = value;
            _isFillScoreBand = true;
        }

        public void SetFutureScore(int score, int max)
        {
            _futureScoreBand.fillAmount = (float) score / max;
        }

        public void SetFlyTime()
        {
            var text = _localization.Text("$fly_time");
            _flyTimeText.text = "$fly_time".Replace(_localization.Text(text), "WWWW");
        }

        //---- listener

        public void Listen(Action onBurn, Action<int, IStorage> onClick, Action<int, IStorage> onDrag,
            UIDragItem dragItem)
        {
            _dragContainer.Listen(onClick, onDrag, dragItem);
            // The lambda wraps onBurn so a null action is tolerated when the button is pressed.
            _burnButton.AddClick(() => { onBurn?.Invoke(); });
        }

        public override void Unlisten()
        {
            // Pairs with Listen: the container drops its callbacks and the burn button loses all
            // its listeners.
            _dragContainer.Unlisten();
            _burnButton.RemoveAllListeners();
        }

        private void Update()
        {
            if (!_isFillScoreBand)
            {
                return;
            }

            float current = _scoreBand.fillAmount;
            if (Math.Abs(current - _newFillAmountScoreBand) > 0)
            {
                // The step is a fixed amount per frame, not scaled by frame time: with speed 0.05,
                // moving from 0.5 to 0.75 takes five frames. MoveTowards lands exactly on the
                // target, so the next frame finds no gap and clears the flag.
                _scoreBand.fillAmount = Mathf.MoveTowards(current, _newFillAmountScoreBand, _speedChangeScoreBand);
            }
            else
            {
                _isFillScoreBand = false;
            }
        }

        public void ShowButton(bool isShow)
        {
            _burnButton.gameObject.SetActive(isShow);
        }

        public void ShowBurnAnimation()
        {
            // Fires the "Open" trigger; the animator's states decide what it plays.
            _burnAnimator.SetTrigger("Open");
        }

        public List<AbstractDragCell> GetCells()
        {
            return _dragContainer.GetCells();
        }
    }
}
