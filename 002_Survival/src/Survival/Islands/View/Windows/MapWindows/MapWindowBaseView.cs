/*
 * A shared view for map windows that send the player toward an island. It shows the energy needed,
 * the sail and acceleration times, a row of trophy slots and four buttons. Subclasses add their
 * own bottom area. The Go button and the timer object never show together, because ShowGoButton
 * always turns exactly one of them on.
 */
using System.Collections.Generic;
using System.Linq;
using Survival.Widgets.UI.Button;
using Things.Models;
using UnityEngine;
using UnityEngine.UI;

namespace Survival.Islands.View.Windows.MapWindows
{
    public class MapWindowBaseView : Survival.Views.UIView.SlidingWindowPrefab
    {
        [SerializeField] private Text _energyText;
        [SerializeField] private Text _timeToGo;
        [SerializeField] private Text _timeToAcc;
        [SerializeField] private GameObject _goTimer;
        /// <summary>
        /// The fast trip switch and the sail timer.
        /// </summary>
        public Toggle togle;
        public TimerIsland timerIsland;
        
        [Header("Slots"),SerializeField] private UIUpgradableResultSlot[] _trophies;
        
        [Header("Buttons"),SerializeField] private Survival.Widgets.UI.Button.UISimpleButton _closeButton;
        [SerializeField] private Survival.Widgets.UI.Button.UIButtonForMainScreenPanel _closeEnvironment;
        [SerializeField] private Survival.Widgets.UI.Button.UISimpleButton _goButton;
        [SerializeField] private Survival.Widgets.UI.Button.UISimpleButton _accelerationButton;
        
        /// <summary>
        /// Select is lazy, so ToList is what makes each slot's Set run. Slot i gets items[i], so
        /// items needs at least as many entries as there are slots.
        /// </summary>
        public void SetTrophies(List<Item> items) => _trophies.Select((slot, id) => { slot.Set(items[id]); return 0; }).ToList();
        public void Listen(System.Action onGo, System.Action onAcc, System.Action onClose) 
        {
            _accelerationButton.OnButton += onAcc;
            _goButton.OnButton += onGo;
            _closeButton.OnButton += onClose;
            // The close button and the environment button call the same onClose.
            _closeEnvironment.OnButton += onClose;
        }
        
        public override void Unlisten() 
        {
            // Setting a delegate to null clears all its subscribers at once.
            _accelerationButton.OnButton = null;
            _goButton.OnButton = null;
            _closeButton.OnButton = null;
            _closeEnvironment.OnButton = null;
        }
        
        public void SetNeededEnergy(int energy) => _energyText.text = energy.ToString();
        public void ShowGoButton(bool show) { _goButton.gameObject.SetActive(show); _goTimer.SetActive(!show); }
        public void SetTimes(int accSec, int goSec)
        {
            // Both second counts go through Texts.DeltaTime before they are formatted.
            _timeToAcc.text = Texts.TimeSpanToString(Texts.DeltaTime(accSec));
            _timeToGo.text = Texts.TimeSpanToString(Texts.DeltaTime(goSec));
        }
    }
}
