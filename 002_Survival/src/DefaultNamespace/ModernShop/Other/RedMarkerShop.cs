/*
 * Shows a count on a text, with 99 and above shown as "99+"; between Listen and Unlisten, Update
 * copies the shared mail count every frame.
 */
using UnityEngine;
using UnityEngine.UI;

namespace DefaultNamespace.ModernShop.Other
{
    public class RedMarkerShop : MonoBehaviour
    {
        [SerializeField] private Text _txt;

        private bool _listening;

        public void Show(int mark)
        {
            _txt.text = mark < 99 ? mark.ToString() : "99+";
        }

        /// <summary>
        /// While the bar that holds it listens, the mark shows the shop's mail count
        /// (RedMarkerForShop.ScoreMarked, counted each second).
        /// </summary>
        public void Listen() => _listening = true;

        public void Unlisten() => _listening = false;

        private void Update()
        {
            // Polled every frame, while ScoreMarked itself changes at most once a second.
            if (_listening)
                Show(RedMarkerForShop.ScoreMarked);
        }
    }
}
