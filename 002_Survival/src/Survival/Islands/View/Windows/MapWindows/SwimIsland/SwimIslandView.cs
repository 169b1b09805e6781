/*
 * The island window view, built on the map base view. Its bottom area has three alternative panels
 * (open, closed by level and coming soon) plus an enemy list. ResetView switches back to the open
 * panel. The blocked states also hide the Go button through ShowGoButton.
 */
using Acme.Localization.Controllers;
using UnityEngine;
using UnityEngine.UI;
using Zenject;

namespace Survival.Islands.View.Windows.MapWindows.SwimIsland
{
    public class SwimIslandView : MapWindowBaseView
    {
        [Inject] private LocalizationManager _localization;
        [Header("Bottom"),SerializeField] private Text _islandName;
        [SerializeField] private Text _islandDescription;
        [SerializeField] private Image _islandImage;
        
        [SerializeField] private IslandEnemyView _islandEnemyView;
        
        [Header("Bottom view"),SerializeField] private GameObject _openBottom;
        [SerializeField] private GameObject _closeBottom;
        [SerializeField] private GameObject _soonBottom;
        [SerializeField] private Text _soonText;
        [SerializeField] private Text _needLevelText;
        
        private void ResetView()
        {
            _openBottom.SetActive(true); _closeBottom.SetActive(false); _soonBottom.SetActive(false);
        }

        public void SetIslandData(string name, string descr, string icon)
        {
            _islandName.text = name; _islandDescription.text = descr;
            _islandImage.sprite = Resources.Load<Sprite>("IslandIcons/" + icon);
        }
        public void SetBlockedByLevel(int needLevel = 0)
        {
            _closeBottom.SetActive(true);
            _openBottom.SetActive(false);
            // A needLevel of 0 hides the level line, but its text is still written.
            _needLevelText.gameObject.SetActive(needLevel > 0);
            _needLevelText.text = _localization.GetYourLvlIsLessText() + " " + needLevel;
            
            ShowGoButton(false);
        }
        
        public void SetBlockedBySoon(string text)
        {
            _soonBottom.SetActive(true);
            // The level line is hidden because the coming-soon panel carries its own text.
            _soonText.text = text; _needLevelText.gameObject.SetActive(false);
            _openBottom.SetActive(false);
            
            ShowGoButton(false);
        }
        public void SetEnemies(System.Collections.Generic.List<string> icons)
        {
            // The enemy list replaces both the open and closed panels; the coming-soon panel is
            // left as it is.
            _openBottom.SetActive(false);
            _closeBottom.SetActive(false);
            _islandEnemyView.gameObject.SetActive(true);
            _islandEnemyView.Set(icons);
        }
    }
}
