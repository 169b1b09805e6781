using UnityEngine;

namespace Survival.Models
{
    public partial class ItemPrefabs
    {
        public partial class Prefab
        {
            /// <summary>
            /// The prefab kept under Uid; ItemPrefabs.Get returns it.
            /// </summary>
            public GameObject gameObject;
        }
    }
}
