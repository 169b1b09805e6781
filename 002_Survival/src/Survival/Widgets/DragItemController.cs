using System.Collections.Generic;
using Survival.Widgets.UI.Cells_Controllers;
using UnityEngine;

namespace Survival.Widgets
{
    /// <summary>
    /// The scene's record of the drag cells copied from existing ones.
    /// </summary>
    public class DragItemController : MonoBehaviour
    {
        public readonly List<UIDragItemCell> CellsExisting = new List<UIDragItemCell>();
    }
}
