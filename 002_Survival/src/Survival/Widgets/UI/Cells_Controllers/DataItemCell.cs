using UnityEngine;

namespace Survival.Widgets.UI.Cells_Controllers
{
    /// <summary>
    /// Marks the object of an item cell that a station input's interactable hands to its cell.
    /// </summary>
    public class DataItemCell : MonoBehaviour
    {
    }
}
