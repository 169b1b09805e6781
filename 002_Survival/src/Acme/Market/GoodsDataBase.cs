using System.Collections.Generic;
using UnityEngine;

namespace Acme.Market
{
    /// <summary>
    /// The products a shop window lists.
    /// </summary>
    [CreateAssetMenu(menuName = "Acme/Market/GoodsDataBase")]
    public class GoodsDataBase : ScriptableObject
    {
        [SerializeField] private List<IAPItem> _iaps = new List<IAPItem>();

        public List<IAPItem> GetIAPs() => _iaps;
    }
}
