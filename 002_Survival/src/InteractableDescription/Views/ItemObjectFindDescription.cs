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
    }
}
