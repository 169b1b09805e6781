using Containers.Models;
using UnityEngine;
using UnityEngine.UI;

namespace InteractableDescription.Views
{
    /// <summary>
    /// The description of an item found in an object.
    /// </summary>
    public class ItemObjectFindDescription : MonoBehaviour
    {
        [SerializeField] private Text _text;
        [SerializeField] private Image _icon;

        /// <summary>
        /// The cell of the object it describes.
        /// </summary>
        public int Index { get; private set; }

        /// <summary>
        /// Describes the cell's thing and how many of it the cell holds.
        /// </summary>
        public void Set(Cell cell)
        {
            _text.text = $"{cell.Thing.Description} x{cell.Quantity}";
            _icon.sprite = Util.GetAtlasIcon(cell.Thing.Icon);
        }

        public void SetAt(int index)
        {
            Index = index;
        }

        public void UnsetDescription()
        {
            _text.text = string.Empty;
        }

        /// <summary>
        /// The item it describes (set by Init).
        /// </summary>
        public Things.Models.Item Item { get; private set; }

        /// <summary>
        /// Whether it still shows its item.
        /// </summary>
        public bool IsReady => gameObject.activeSelf && Item != null;

        public ItemObjectFindDescription ItemMap => this;

        public void Init(Things.Models.Item item)
        {
            Item = item;
            _text.text = item.Description;
            _icon.sprite = Util.GetAtlasIcon(item.Icon);
        }

        /// <summary>
        /// Puts the description on that object.
        /// </summary>
        public void MapItem(GameObject target) => transform.SetParent(target.transform, false);
    }
}
