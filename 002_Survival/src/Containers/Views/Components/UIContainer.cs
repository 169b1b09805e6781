using System.Collections.Generic;
using System.Linq;
using Containers.Models;
using UnityEngine;

namespace Containers.Views.Components
{
    /// <summary>
    /// A container laid out on the screen: the storage it shows and its cells.
    /// </summary>
    public class UIContainer : MonoBehaviour
    {
        public IStorage Storage { get; private set; }

        public IEnumerable<Cell> Cells => Storage?.Cells ?? Enumerable.Empty<Cell>();

        public virtual void Set(IStorage storage, object filter)
        {
            Storage = storage;
        }

        /// <summary>
        /// The container laid out on the object or under it, if any.
        /// </summary>
        public static UIContainer GetOrNull(Transform transform) =>
            transform == null ? null : transform.GetComponentInChildren<UIContainer>(true) ?? transform.GetComponentInParent<UIContainer>();
    }
}
