/*
 * Writes a level label and a description into two text fields of a panel.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Survival.Windows.Panels.NewStations
{
    public class DescriptionPanel : MonoBehaviour
    {
        [SerializeField] private Text _level;
        [SerializeField] private Image _icon;
        [SerializeField] private Text _description;
        
        /// <summary>
        /// Show takes the description first but calls this method with the level first, matching
        /// this parameter order.
        /// </summary>
        public void Set(string level, string icon, string description) {
            _level.text = level;
            _description.text = description;
        }

        /// <summary>
        /// The description with its level and icon.
        /// </summary>
        public void Show(string description, string level, string icon) => Set(level, icon, description);
    }
}
