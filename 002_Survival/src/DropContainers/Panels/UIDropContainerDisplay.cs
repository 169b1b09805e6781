/*
 * Unity component for a drop container's cells, with a cell prefab, a public cell list, a Zenject
 * DiContainer injected into a field, and column settings with one- and multi-column row prefabs.
 * Initialize takes the storage to show, and Refresh takes a number, a cell, a name and a colour.
 */
using System.Collections.Generic;

namespace DropContainers.Panels {
    public class UIDropContainerDisplay : UnityEngine.MonoBehaviour {
        [UnityEngine.SerializeField] private UIDropContainerCell _prefab;
        /// <summary>
        /// Readonly only fixes the list reference; the list's contents can still change.
        /// </summary>
        public readonly System.Collections.Generic.List<DropContainers.Panels.UIDropContainerCell> Cells;
        [Zenject.Inject] private Zenject.DiContainer _di;
        /// <summary>
        /// This field is neither serialized nor injected. While it is null, ContainerTransform
        /// falls back to this component's own transform.
        /// </summary>
        private UnityEngine.Transform _container;

        public void Initialize(Containers.IStorage storage) {
        }

        private void Build(int count) {
        }

        private DropContainers.Panels.UIDropContainerCell Get() {
            return null;
        }

        private DropContainers.Panels.UIDropContainerCell Create() {
            return null;
        }

        public void Refresh(int number, Containers.Models.Cell cell, string name, UnityEngine.Color color) {
        }

        /// <summary>
        /// Where the rows go, how many columns they stand in, and the row prefabs for one column and for more.
        /// </summary>
        public UnityEngine.Transform ContainerTransform => _container != null ? _container : transform;
        /// <summary>
        /// The initializer gives 1 when the component is added; a value saved in the inspector
        /// replaces it.
        /// </summary>
        public int Columns = 1;
        public UnityEngine.GameObject ItemPrefab;
        public UnityEngine.GameObject ColumnsItemPrefab;
    }
}
