/*
 * Drives two alert slots, a priority slot and a second slot, and keeps a stack of alerts shown so
 * far. Hiding one alert can then bring back an earlier one. Show decides by color and by the
 * current priority alert which slot, if any, draws the new alert. Hide pops the stack to choose
 * what replaces the hidden type. Attach subscribes to screen command signals, and Dispose removes
 * them. The hide-screen signal blanks both slots, and the show-screen signal with PriorityAlert
 * shows the fingerprint alert. All paths share _values, _currentPriorityValue and
 * _currentSecondValue.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Acme.Gui.Interfaces;
using DefaultNamespace.Core;
using DG.Tweening;
using Survival;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace DefaultNamespace
{
    public partial class AlertsManager : IHud, IPanel, IDisposable
    {
        /// <summary>
        /// Alerts in the order shown, most recent on top; Hide searches and pops from the top.
        /// </summary>
        private Stack<AlertValue> _values = new Stack<AlertValue>();
        /// <summary>
        /// Alert owning the priority slot; null when the slot is free.
        /// </summary>
        private AlertValue _currentPriorityValue;
        /// <summary>
        /// Alert routed to the second slot; set only through ShowSecondPermanent.
        /// </summary>
        private AlertValue _currentSecondValue;

        /// <summary>
        /// Hides both slots without touching the stack or the current values, so later Show and
        /// Hide continue from the same state.
        /// </summary>
        private void OnSignalShow(string uid)
        {
            _priorityAlert.gameObject.SetActive(false);
            _secondAlert.gameObject.SetActive(false);
        }

        /// <summary>
        /// Needs a current priority alert; true only when the incoming priority is strictly
        /// greater.
        /// </summary>
        private bool IsMyPriorityBigger(AlertValue alert)
        {
           return _currentPriorityValue.Priority < alert.Priority;
        }

        /// <summary>
        /// Only PriorityAlert is handled; other types do nothing.
        /// </summary>
        private void OnSignalHide(AlertTypes type)
        {
            switch (type)
            {
                case AlertTypes.PriorityAlert:
                    Show(UiDataRequestor.GetDataByAlertTypes(UiDataRequestor.AlertTypes.FingerPrint));
                    break;
            }
        }

        private void Show(AlertValue value)
        {
            // An alert equal to the current priority one is not pushed again, so re-showing it
            // does not stack duplicates.
            if (value != _currentPriorityValue)
            {
                _values.Push(value);
            }

            // While the priority slot holds a None-colored alert, every new alert goes to the
            // second slot instead.
            if (_currentPriorityValue != null && _currentPriorityValue.Color == AlertParameters.Color.None)
            {
                ShowSecondPermanent(value);
                return;
            }
            
            // A non-Green alert takes over an occupied priority slot and hides the second slot; a
            // Green alert never displaces the current one.
            if (_currentPriorityValue != null && value != _currentPriorityValue && value.Color != AlertParameters.Color.Green)
            {
                HideSecond();
                _currentPriorityValue = value;
            }
            
            if (_currentPriorityValue == null && value != null)
            {
                _currentPriorityValue = value;
            }
            
            // None draws nothing, although it may have just become the current alert. Red plays
            // the AudioSource on an object named ErrorSound if one exists. Green is drawn only if
            // it became current, meaning the slot was free.
            switch (value.Color)
            {
                case AlertParameters.Color.None:
                    return;
                case AlertParameters.Color.Red:
                    GameObject.Find("ErrorSound")?.GetComponent<AudioSource>()?.Play();
                    break;
                case AlertParameters.Color.Green:
                    if(_currentPriorityValue != value)
                        return;
                    break;
            }
            
            _priorityAlert.gameObject.SetActive(true);
            _priorityAlert.Show(value.Color, value.Message, value.Icon, value.Type, value.IsPermanent);
        }
        
        private void ShowSecondPermanent(AlertValue value)
        {
            _currentSecondValue = value;
            
            ShowSecond(value);
        }
        
        private void ShowSecond(AlertValue value)
        {
            _secondAlert.gameObject.SetActive(true);
            // The mask is shown unless the priority alert is None-colored; a current priority
            // alert is required here.
            _secondAlert.MaskActive = _currentPriorityValue.Color != AlertParameters.Color.None;
            _secondAlert.Show(value.Color, value.Message, value.Icon, value.Type, value.IsPermanent);
        }
        
        /// <summary>
        /// Looks up the topmost entry of the hidden type and the topmost Green entry. When a Green
        /// entry exists, the stack is unwound to it. Otherwise the top is popped and the priority
        /// or second slot is refilled.
        /// </summary>
        private void Hide(AlertTypes type)
        {
            var value = _values.FirstOrDefault(x => x.Type == type);
            
            var lastAlertValueOrNull = _values.FirstOrDefault(x => x.Color == AlertParameters.Color.Green);

            if (lastAlertValueOrNull != null)
            {
                AlertValue temp;
                
                // Each pass that pops a non-Green entry also discards the one beneath it. With the
                // stack A(red), B(red), G(green), C(red) from the top, A and B go, then G is
                // popped and the loop ends, leaving C for the next line.
                while (_values.TryPop(out temp) && temp.Color != AlertParameters.Color.Green)
                {
                    _values.Pop();
                }

                // When the Green entry was the last one, it is reused as the alert to show.
                var lastAlertValue = _values.Count > 0 ? _values.Pop() : lastAlertValueOrNull;

                // When the entry to show is the one being hidden, this falls through to the normal
                // path.
                if (lastAlertValue != value)
                {
                    Show(lastAlertValue);

                    if (_currentPriorityValue != null && _currentPriorityValue.Color == AlertParameters.Color.None)
                    {
                        HideSecondPermanent();    
                    }
                    
                    return;    
                }
            }

            // Normal path: the top entry is dropped before the current alerts are checked.
            if(_values.Count > 0)
                _values.Pop();
            
            if (_currentPriorityValue?.Type == type)
            {
                _currentPriorityValue = null;
                
                AlertValue temp;
                
                // The same double pop drains entries of the hidden type. temp ends up holding the
                // first entry of another type, already removed, or null once the stack is empty.
                while (_values.TryPop(out temp) && temp.Type == type)
                {
                    _values.Pop();
                }

                if (_values.Count > 0)
                {
                    // FingerPrint and Priority alerts come back directly. Any other type blanks
                    // the second slot and shows the next stacked entry instead, so temp is
                    // dropped.
                    switch (temp.Type)
                    {
                        case AlertTypes.FingerPrintAlert:
                        case AlertTypes.PriorityAlert:
                            Show(temp);
                            break;
                        default:
                            _secondAlert.gameObject.SetActive(false);
                            Show(_values.Pop());
                            break;
                    }
                }
                else
                {
                    // With the stack empty, temp is shown unless it is null or a PriorityAlert;
                    // otherwise the priority slot animates out and is deactivated in the
                    // completion callback.
                    if (temp != null && temp.Type != AlertTypes.PriorityAlert)
                    {
                        Show(temp);
                    }
                    else
                    {
                        _priorityAlert.Hide(false, () =>
                        {
                            _priorityAlert.gameObject.SetActive(false);
                        });
                    }
                }
                
                return;
            }
            
            if (_currentSecondValue?.Type == type)
            {
                // The callback shows the first stacked alert whose type differs from the priority
                // one, clearing itself first; if none match, the slot stays hidden and the
                // callback stays registered.
                _secondAlert.OnReplaceElement = () =>
                {
                    foreach (var alert in _values)
                    {
                        if (_currentPriorityValue?.Type != alert.Type)
                        {
                            _secondAlert.OnReplaceElement = null;
                            _secondAlert.gameObject.SetActive(false);
                            ShowSecond(alert);
                            return;
                        }
                    }
                };
                
                _secondAlert.Hide();
            }
        }
        
        private void HideSecond()
        {
            // Acts only when a second alert exists and its slot is active; no replacement callback
            // is set here.
            if (_currentSecondValue != null && _secondAlert.gameObject.activeSelf)
            {
                _secondAlert.Hide();
            }
        }
        
        private void HideSecondPermanent()
        {
            // Same replacement logic as Hide's second-slot branch, guarded so an inactive slot is
            // left alone.
            if (_currentSecondValue != null && _secondAlert.gameObject.activeSelf)
            {
                _secondAlert.OnReplaceElement = () =>
                {
                    foreach (var alert in _values)
                    {
                        if (_currentPriorityValue?.Type != alert.Type)
                        {
                            _secondAlert.OnReplaceElement = null;
                            _secondAlert.gameObject.SetActive(false);
                            ShowSecond(alert);
                            return;
                        }
                    }
                };
                
                _secondAlert.Hide();
            }
        }
        
        private void OnEndGameTimer(int id)
        {
            // Restarts the energy timer with the server-configured span in seconds.
            MainInstaller.Resolve<BigBrotherService>().StartTimer(
                MainInstaller.Resolve<ServerParamsRepository>().EnergyTimerSpanInSeconds);
        }

        public string Uid => GetType().Name;

        public void Attach(Transform parent)
        {
            // Passing false keeps each alert's local layout under the new parent.
            _priorityAlert.transform.SetParent(parent, false);
            _secondAlert.transform.SetParent(parent, false);

            // Calling Attach twice subscribes twice, and each Dispose removes only one
            // subscription per signal.
            Game.Commands.GameScreenCommands.GameHideScreenCommand.OnSignalInvoke += OnSignalShow;
            Game.Commands.GameScreenCommands.GameShowScreenCommand.OnSignalInvoke += OnSignalHide;

            // Both slots start hidden after attaching.
            OnEnablePanel();
        }

        private void OnEnablePanel()
        {
            _priorityAlert.gameObject.SetActive(false);
            _secondAlert.gameObject.SetActive(false);
        }

        public void Detach()
        {
            Dispose();
        }

        public void Listen()
        {
            _alertsShow.Listen(OnAlertsShow);
            _alertsHide.Listen(OnAlertsHide);
        }

        /// <summary>
        /// Explicit interface member, so it is callable only through an IPanel reference.
        /// </summary>
        void IPanel.Unlisten()
        {
            _alertsShow.Unlisten(OnAlertsShow);
            _alertsHide.Unlisten(OnAlertsHide);
        }

        public void Show(AlertValue value, Action onHide)
        {
            // External callers go through the same slot logic as internal re-shows.
            Show(value);
        }

        public bool IsActive()
        {
            // Reports active while either slot is visible.
            return _priorityAlert.gameObject.activeSelf || _secondAlert.gameObject.activeSelf;
        }

        private void OnSecondAlertClick()
        {
            // Clicking the second slot hides every stacked entry of its type.
            if (_currentSecondValue != null)
                Hide(_currentSecondValue.Type);
        }

        /// <summary>
        /// Only removes the signal handlers; the show and hide listeners stay until Unlisten.
        /// </summary>
        public void Dispose()
        {
            Game.Commands.GameScreenCommands.GameHideScreenCommand.OnSignalInvoke -= OnSignalShow;
            Game.Commands.GameScreenCommands.GameShowScreenCommand.OnSignalInvoke -= OnSignalHide;
        }
    }
}
