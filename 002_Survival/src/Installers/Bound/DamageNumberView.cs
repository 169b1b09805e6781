using UnityEngine;
using Zenject;

namespace Installers
{
    /// <summary>
    /// A damage number shown over what was hit, taken from a pool.
    /// </summary>
    public class DamageNumberView : MonoBehaviour
    {
        public class Pool : MonoMemoryPool<DamageNumberView>
        {
        }
    }
}
