using UnityEngine;

namespace Survival.Views.HintStatus.Data
{
    /// <summary>
    /// A hint about an item on the screen: the hint is placed under the item.
    /// </summary>
    public class HintData : HintStatusData
    {
        public GameObject Item;
    }
}
