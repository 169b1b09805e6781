/*
 * Cell subclass with its own three-argument Set.
 */
namespace DropContainers.Panels {
    public class UIDropContainerCellUnknown : DropContainers.Panels.UIDropContainerCell {
        /// <summary>
        /// Hides rather than overrides the base Set, so the base one-argument Set still binds to
        /// the base version.
        /// </summary>
        public void Set(Containers.Models.Cell cell, string name, UnityEngine.Color countColor) {
        }
    }
}
