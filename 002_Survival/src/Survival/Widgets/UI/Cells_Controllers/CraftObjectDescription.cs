using UnityEngine;

namespace Survival.Widgets.UI.Cells_Controllers
{
    /// <summary>
    /// The description of a craftable object shown by a cell.
    /// </summary>
    public class CraftObjectDescription : MonoBehaviour
    {
    }
}
