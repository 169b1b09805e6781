/*
 * Shows the day count with a plural word form and marks the sun-progress images: the current one
 * turns black, and all turn white once a full day is reached.
 */
using System.Collections.Generic;
using Acme.Gui.Abstractions;
using UnityEngine.UI;

namespace DefaultNamespace.Survival.Days
{
    using UnityEngine;

    public partial class DaysView : AbstractPanel
    {
        [SerializeField] private Text _amountDays;
        [SerializeField] private List<Image> _states;

        public void RotateSun(float state)
        {
            if(state >= 360 / 24f)
                foreach (var img in _states)
                {
                    img.color = Color.white;
                }
            else if (_states.Count > 0)
            {
                // OnOffStates picks the index from the progress value, which is below 15 on this
                // branch.
                var currentState = OnOffStates(state);
                _states[currentState].color = Color.black;
            }
        }

        public void SetDays(int amount)
        {
            _amountDays.text = $"{amount} {General.PluralFormDays(amount, "D1", "D2", "D3")}";
        }
    }
}
