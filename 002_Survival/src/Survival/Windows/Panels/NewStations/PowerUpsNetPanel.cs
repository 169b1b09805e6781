/*
 * Fills an upgrade preview with a localized max-level label followed by the current level and by
 * the next level, plus the bonus strings for each.
 */
using UnityEngine;
using Zenject;
using UnityEngine.UI;
using Survival;
using Acme.Localization.Controllers;

namespace Survival.Windows.Panels.NewStations
{
    public class PowerUpsNetPanel : MonoBehaviour, IPowerUpPanel
    {
        [SerializeField] private Text _currentLevelText;
        [SerializeField] private Text _nextLevelText;
        [SerializeField] private Text _bonusBefore;
        [SerializeField] private Text _bonusAfter;

        [Inject] private LocalizationManager _localization;

        public void Initialize(string bonusBefore, string bonusAfter, int currentLevel) {
            // For example, currentLevel 3 shows the label followed by 3 here and by 4 on the next
            // line.
            _currentLevelText.text = _localization.GetValue("Max_Level") + " " + currentLevel;
            _nextLevelText.text = _localization.GetValue("Max_Level") + " " + (currentLevel + 1);
            _bonusBefore.text = bonusBefore;
            _bonusAfter.text = bonusAfter;
        }
    }
}
