using UnityEngine;

namespace Basket.Model
{
    /// <summary>
    /// A basket that collects what falls into it.
    /// </summary>
    public class Basket : MonoBehaviour
    {
    }
}
