using System;
using UnityEngine;
using UnityEngine.UI;

namespace Survival.Windows.Panels.NewStations
{
    public class BonusesPanel : MonoBehaviour
    {
        [SerializeField] private Text[] _bonuses; 

        private string[] _templates;

        public void Reset() {
            Clear();
        }

        /// <summary>
        /// Slots beyond the supplied bonuses get a blank bonus; extra bonuses beyond the slot count
        /// are dropped.
        /// </summary>
        public void SetBonuses(Bonus[] bonuses) {
            for (var i = 0; i < _bonuses.Length; i++) {
                SetBonus(i, bonuses.Length > i ? bonuses[i] : Bonus.Clear);
            }
        }

        private void SetBonus(int index, Bonus bonus) {
            // The original text of each slot is kept as the format template, so later calls
            // fill it again.
            _bonuses[index].text = String.Format(Template(index), bonus.Name, bonus.Count);
        }

        private string Template(int index) {
            if (_templates == null) {
                _templates = new string[_bonuses.Length];
                for (var i = 0; i < _bonuses.Length; i++)
                    _templates[i] = _bonuses[i].text;
            }
            return _templates[index];
        }

        private void Clear() {
            // Blanks both placeholders in each slot, using the kept template like SetBonus.
            for (var i = 0; i < _bonuses.Length; i++)
                _bonuses[i].text = String.Format(Template(i), "", "");
        }
    }
}
