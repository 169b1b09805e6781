using System;
using UnityEngine;
using UnityEngine.UI;

namespace Survival.Windows.Panels.NewStations
{
    public class BonusesPanel : MonoBehaviour
    {
        [SerializeField] private Text[] _bonuses; 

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
            // The current text is used as the format template, so once filled it has no
            // placeholders left and later calls leave it unchanged.
            _bonuses[index].text = String.Format(_bonuses[index].text, bonus.Name, bonus.Count);
        }

        private void Clear() {
            // Blanks both placeholders in each slot; like SetBonus, this works only while the
            // template still holds them.
            foreach (var item in _bonuses)
                item.text = String.Format(item.text, "", "");
        }
    }
}
