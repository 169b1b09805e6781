using System;
using System.Collections.Generic;
using Acme.Gui.Abstractions;
using InteractableDescription.Views;
using Things.Models;
using UnityEngine;
using UnityEngine.UI;
using Zenject;

namespace Survival.Views.Panels
{
    /// <summary>
    /// The belt panel of the HUD.
    /// </summary>
    public class UIHudBeltPanel : AbstractPanel
    {
        [SerializeField] private Cell _cell;

        private readonly List<Cell> _cells = new List<Cell>();

        [Inject] private DiContainer _container;

        /// <summary>
        /// Told the index of a cell clicked.
        /// </summary>
        public event Action<int> OnClick;

        /// <summary>
        /// The cell at that place; the cells up to it are made from the cell's prefab as they are asked for.
        /// </summary>
        public Cell GetCell(int index)
        {
            while (_cells.Count <= index)
            {
                var cell = _container.InstantiatePrefabForComponent<Cell>(_cell, transform);
                int i = _cells.Count;
                cell.Button.onClick.AddListener(() => OnClick?.Invoke(i));
                _cells.Add(cell);
            }
            return _cells[index];
        }

        public void ClearCell(int index) => GetCell(index).Clear();

        /// <summary>
        /// Highlights the cell in that style ("default" or "boost").
        /// </summary>
        public void SelectCell(int index, string style) => GetCell(index).Select(style);

        public void DeselectCell(int index) => GetCell(index).Select(null);

        /// <summary>
        /// A belt cell: the icon of its item, and its highlight when selected.
        /// </summary>
        public class Cell : MonoBehaviour
        {
            [SerializeField] private Image _icon;
            [SerializeField] private GameObject _default;
            [SerializeField] private GameObject _boost;
            [SerializeField] private ObjectDescription _description;

            public Button Button;

            public Item Item { get; private set; }

            public string Style { get; private set; }

            public void Clear()
            {
                Item = null;
                _description.SetName(null);
                _icon.sprite = null;
                _icon.enabled = false;
            }

            public void SetIcon(Sprite icon)
            {
                _icon.sprite = icon;
                _icon.enabled = true;
            }

            /// <summary>
            /// Holds the item; a tap on the cell's description shows the item's card.
            /// </summary>
            public void SetItem(Item item)
            {
                Item = item;
                _description.SetName(item.ItemUid);
            }

            public void Select(string style)
            {
                Style = style;
                _default.SetActive(style == "default");
                _boost.SetActive(style == "boost");
            }
        }
    }
}
