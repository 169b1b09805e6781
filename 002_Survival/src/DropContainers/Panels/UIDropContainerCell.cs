/*
 * Unity component that holds the inspector-wired icon, background, description view, count text
 * and name text of one drop-container cell, along with a PopUpOnClick flag.
 */
namespace DropContainers.Panels {
    public class UIDropContainerCell : UnityEngine.MonoBehaviour {
        [UnityEngine.SerializeField] protected UnityEngine.UI.Image _icon;
        [UnityEngine.SerializeField] protected UnityEngine.UI.Image _background;
        [UnityEngine.SerializeField] protected InteractableDescription.Views.ItemObjectFindDescription _description;
        [UnityEngine.SerializeField] protected UnityEngine.UI.Text _count;
        [UnityEngine.SerializeField] protected UnityEngine.UI.Text _name;

        public void Set(Containers.Models.Cell cell, string name, UnityEngine.Color countColor) {
        }

        public void Clear() {
        }

        /// <summary>
        /// Whether a click on the cell pops its description up.
        /// </summary>
        public bool PopUpOnClick;

        /// <summary>
        /// Convenience overload: passes the cell's thing name (null when the cell holds no thing)
        /// and white as the count colour. The cell itself must not be null, since cell.Thing
        /// dereferences it.
        /// </summary>
        public void Set(Containers.Models.Cell cell) => Set(cell, cell.Thing?.Name, UnityEngine.Color.white);
    }
}
