/*
 * Shows one map event. SetEvent fills the title, description, required and reward item slots, the
 * travel state and the dublon state, and remembers the event. OnEnable then restarts a one-second
 * Tick coroutine while that event is set. Tick refreshes the countdown text and the speed-up
 * button until the event's Timer is no longer positive, then shows the closed overlay. SetDublon
 * redraws the slots and speed-up state against a given dublon count. Item slots are looked up in
 * the injected Items database by the key "<id>_1".
 */
using System;
using System.Collections;
using Acme.Debugging;
using Acme.Gui.Abstractions;
using DG.Tweening;
using Survival.MapEvents;
using Survival.Texts;
using Survival.Widgets.UI.Button;
using Things.Models;
using UnityEngine;
using UnityEngine.UI;
using Zenject;

namespace Survival.Map
{
    public partial class EventPanel : AbstractPanel
    {
        [Inject] private Items _itemsDB;
        
        [SerializeField] private UIDublonView _dublonView;
        [SerializeField] private Animator _animTitle;
        [SerializeField] private Animator _animDublon;
        [SerializeField] private Image[] _required;
        [SerializeField] private Text[] _requiredT;
        [SerializeField] private Image[] _rewards;
        [SerializeField] private UISimpleButton[] _rewardButtons;
        [SerializeField] private Image[] _backgrounds;
        [SerializeField] private Gradient _gradient;
        [SerializeField] private UIDublonView _bank;
        [SerializeField] private UIDublonButton _action;
        [SerializeField] private UISimpleButton _getReward;
        [SerializeField] private UISimpleButton _speedUp;
        [SerializeField] private UISimpleButton _close;
        [SerializeField] private GameObject _timer;
        [SerializeField] private GameObject _closed;
        [SerializeField] private Text _text;
        [SerializeField] private Text _speedUpText;
        [SerializeField] private Text _titleText;
        [SerializeField] private Text _descriptionText;
        
        private EventData _currentEvent;
        private Coroutine _tickRoutine;
        /// <summary>
        /// True between SetEvent and Hide; OnEnable refreshes the panel and starts the timer only
        /// while it is set.
        /// </summary>
        private bool _isSetEvent;
        private bool _canTravel;
        
        private readonly int _isEnabled = Animator.StringToHash("Enabled");

        public void Listen(Action onStartEvent, Action onGetReward, Action onSpeedUp, Action onClose, Action onBank)
        {
            _action.Listen(onStartEvent);
            
            _getReward.Listen(onGetReward);
            _speedUp.Listen(onSpeedUp);
            _close.Listen(onClose);
            
            _bank.Listen(onBank);
        }

        public override void Unlisten()
        {
            _action.Unlisten();
            
            _getReward.Unlisten();
            _speedUp.Unlisten();
            _close.Unlisten();
            
            _bank.Unlisten();
        }
        
        public void SetEvent(string title, string description, EventData e, bool canTravel, 
            Action<Item> onReward)
        {
            _isSetEvent = true;
            
            _canTravel = canTravel;
            _action.SetInteractable(canTravel);
            
            _currentEvent = e;
            _titleText.SetText(title);

            _descriptionText.SetText(description);

            // The same i indexes e.Required, e.Rewards, _requiredT, _rewardButtons and _rewards,
            // so each must have at least _required.Length entries.
            for (int i = 0; i < _required.Length; i++)
            {
                // A slot's image and stack text are shown only when the looked-up item's HaveItem
                // is true.
                var item = _itemsDB[$"{e.Required[i]}_1"];
                
                _required[i].sprite = item.Sprite;
                _required[i].gameObject.SetActive(item.HaveItem);

                _requiredT[i].SetText(Extensions.GetStack(item.Count, item.Max));
                _requiredT[i].gameObject.SetActive(item.HaveItem);
                
                var rewardItem = _itemsDB[$"{e.Rewards[i]}_1"];
                // Each reward button is re-listened on every SetEvent, so the lambda captures this
                // call's reward item and onReward.
                _rewardButtons[i].Listen(() => 
                {
                    if (rewardItem != null)
                        onReward(rewardItem);
                });
                
                _rewards[i].sprite = rewardItem.Sprite;
            }

            // Spreads the gradient over the backgrounds from 0 up to, but never reaching, 1. With
            // four backgrounds the samples are 0, 0.25, 0.5 and 0.75.
            for (int i = 0; i < _backgrounds.Length; i++)
                _backgrounds[i].color = _gradient.Evaluate(Convert.ToSingle(i) / _backgrounds.Length);
            
            _text.SetText($"{Extensions.ParseTimeMinutes(_currentEvent.Timer)}");
            
            // The event counts as affordable when the stored dublon count equals or exceeds the
            // price, so 10 dublons against a price of 10 gives Can.
            if (_itemsDB.Dublons.Count >= _currentEvent.DublonPrice)
                _dublonView.SetState(DublonState.Can);
            else 
                _dublonView.SetState(DublonState.No);
        }

        private void Show()
        {
            gameObject.SetActive(true);
        }
        
        /// <summary>
        /// Refreshes the price label. True also shows the title animator with Enabled set; false
        /// only disables the speed-up button and leaves the title as it was.
        /// </summary>
        private void SetSpeedUp(bool cond)
        {
            _speedUpText.SetText($"{_localization.GetTranslate("uot_speedup")} -{_currentEvent.DublonPrice}");
            
            if (cond)
            {
                _animTitle.gameObject.SetActive(true);
                _animTitle.SetBool(_isEnabled, true);
            }
            
            _speedUp.SetInteractable(cond);
        }
        
        public void Hide()
        {
            // Cleared first so that a later OnEnable does not restart the timer for the old event.
            _isSetEvent = false;
            
            if (_tickRoutine != null)
                StopCoroutine(_tickRoutine);
            
            gameObject.SetActive(false);
        }
        
        private void StartTimer()
        {
            // Stopping any running Tick first keeps a single countdown coroutine per panel.
            if (_tickRoutine != null)
                StopCoroutine(_tickRoutine);

            _tickRoutine = StartCoroutine(Tick());
        }
        
        private IEnumerator Tick()
        {
            // Tick only reads Timer and never lowers it. The loop checks the event's own value
            // once a second and runs until it reaches zero or below.
            while (_currentEvent.Timer > 0)
            {
                if (_text != null)
                    _text.SetText($"{Extensions.ParseTimeMinutes(_currentEvent.Timer)}");

                // Re-evaluated on every tick so the button follows changes in the dublon count
                // while the panel is open.
                if (_currentEvent.DublonPrice <= _itemsDB.Dublons.Count)
                {
                    SetSpeedUp(true);
                }
                else
                {
                    SetSpeedUp(false);
                }
                
                DebugPanel.Log("Event tick", "Panels", "Dublon", _currentEvent.DublonPrice, _itemsDB.Dublons.Count);

                yield return new WaitForSeconds(1f);
            }

            // Reached only when the timer has run out, not when StopCoroutine ended the routine.
            _closed.SetActive(true);

            _tickRoutine = null;
        }
        
        private void StopTimer()
        {
            if (_tickRoutine != null)
                StopCoroutine(_tickRoutine);
        }
        
        public void SetDublon(int dublon)
        {
            if (_currentEvent == null)
                return;
            
            // Repeats the SetEvent slot refresh without touching the reward button handlers, and
            // also hides the required image's parent when the item is missing.
            for (int i = 0; i < _required.Length; i++)
            {
                var item = _itemsDB[$"{_currentEvent.Required[i]}_1"];

                _required[i].sprite = item.Sprite;
                _required[i].gameObject.SetActive(item.HaveItem);
                _required[i].transform.parent.gameObject.SetActive(item.HaveItem);
                
                _requiredT[i].SetText($"{Extensions.GetStack(item.Count, item.Max)}");
                _requiredT[i].gameObject.SetActive(item.HaveItem);
                
                var rewardItem = _itemsDB[$"{_currentEvent.Rewards[i]}_1"];
                _rewards[i].sprite = rewardItem.Sprite;
            }

            for (int i = 0; i < _backgrounds.Length; i++)
                _backgrounds[i].color = _gradient.Evaluate(Convert.ToSingle(i) / _backgrounds.Length);
            
            if (_currentEvent.Timer <= 0)
                _closed.SetActive(true);
            else
                _closed.SetActive(false);
            
            // Compares against the dublon argument rather than the Items database count that
            // SetEvent and Tick use.
            if (_currentEvent.DublonPrice <= dublon)
            {
                
                _dublonView.SetState(DublonState.Can);
                _speedUp.SetInteractable(true);
            }
            else
            {
                _dublonView.SetState(DublonState.No);
                _speedUp.SetInteractable(false);
            }

            _speedUpText.SetText($"{_localization.GetTranslate("uot_speedup")} -{_currentEvent.DublonPrice}");
        }
        
        private void OnEnable()
        {
            // Runs on every activation, but acts only once an event is set: it resets the
            // animators and labels, then starts Tick.
            if (_isSetEvent)
            {
                // Hidden here; SetSpeedUp shows the title again once a tick finds the speed-up
                // affordable.
                _animTitle.gameObject.SetActive(false);
                _animDublon.gameObject.SetActive(true);
                _animDublon.SetBool(_isEnabled, false);

                if (_itemsDB.Dublons.Count >= _currentEvent.DublonPrice)
                    _dublonView.SetState(DublonState.Can);
                else
                    _dublonView.SetState(DublonState.No);

                _speedUpText.SetText($"{_localization.GetTranslate("uot_speedup")} -{_currentEvent.DublonPrice}");
                
                // Travel is restored here to the canTravel value SetEvent received.
                _action.SetInteractable(_canTravel);
                
                // Hidden on each enable. Tick shows the overlay again right away if the timer has
                // already run out.
                _closed.SetActive(false);
                _text.SetText($"{Extensions.ParseTimeMinutes(_currentEvent.Timer)}");
                StartTimer();
            }
        }

        [Inject] private Acme.Localization.Controllers.LocalizationManager _localization;

        [SerializeField] private GameObject _zoomOutButton;

        public void SetActiveZoomOutButton(bool active) => _zoomOutButton.SetActive(active);
    }
}
