using UnityEngine;

namespace Acme.ScriptableData.Data.game
{
    /// <summary>
    /// The price of a unit a button's cost is counted in.
    /// </summary>
    public class price : Price
    {
    }

    public class Price : MonoBehaviour
    {
        public int price = 1;
    }
}
