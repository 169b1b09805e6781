using Containers.Views.Components;
using UnityEngine;

namespace Containers
{
    /// <summary>
    /// A container laid out in a rect: of a fixed size, or as tall as its rows (ContainerHeight each).
    /// </summary>
    public class UIContainerRectEntity : UIContainer
    {
        public bool StaticSize = true;
        public float ContainerHeight;
        public GameObject ItemPrefab;

        public override void Set(IStorage storage, object filter)
        {
            base.Set(storage, filter);
            if (!StaticSize && transform is RectTransform rect)
                rect.sizeDelta = new Vector2(rect.sizeDelta.x, ContainerHeight * storage.Length);
        }
    }
}
