/*
 * Popup that shows a description and a list of condition cells. CreateCell instantiates each cell
 * under a container and records it. ClearCells destroys every recorded cell and empties the list.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Survival.Views.UIView;
using DefaultNamespace.Survival.Islands.View.Windows.View;

namespace Survival.Islands.View.Windows.View
{
    public class IslandConditionsView : UIPopupWindow1Button
    {
        [SerializeField] private Text _description;
        [SerializeField] private Image _icon;
        [SerializeField] private Transform _placeForCells;
        [SerializeField] private IslandConditionCell _cellPrefab;
        /// <summary>
        /// Created by the first CreateCell, so ClearCells does nothing before any cell exists.
        /// </summary>
        private List<IslandConditionCell>  _cells;

        public void SetIcon(string sprite)
        {
        }
        public void SetTextDescription(string text)
        {
            _description.text = text;
        }
        public void ClearCells()
        {
            if (_cells == null)
                return;
            for (int i = 0; i < _cells.Count; i++)
            {
                GameObject cell = _cells[i].gameObject;
                // Unity destroys the object at the end of the frame, but the list is emptied at
                // once.
                Destroy(cell);
            }
            _cells.Clear();
        }
        public void CreateCell(string sprite, string description, int amount)
        {
            var cell = Instantiate(_cellPrefab);

            // Passing false keeps the prefab's local layout under the container instead of its
            // world position.
            cell.transform.SetParent(_placeForCells, false);

            cell.Construct(sprite, description, amount);

            _cells ??= new List<IslandConditionCell>();

            _cells.Add(cell);

            _placeForCells.localScale = new Vector3(1, 1, 1);
        }
    }
}
