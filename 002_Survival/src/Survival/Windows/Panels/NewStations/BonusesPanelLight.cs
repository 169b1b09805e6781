/*
 * Shows a level change: the before and after level strings go into two text fields, and the bonus
 * array goes to the nested bonuses panel, which fills its slots.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Survival.Windows.Panels.NewStations
{
    public class BonusesPanelLight : MonoBehaviour
    {
        [SerializeField] private Text _levelBefore;
        [SerializeField] private Text _levelAfter;
        [SerializeField] private BonusesPanel _bonuses;

        public void Set(string levelBefore, string levelAfter, Bonus[] bonues) {
            _levelBefore.text = levelBefore;
            _levelAfter.text = levelAfter;
            _bonuses.SetBonuses(bonues);
        }
    }
}
