/*
 * Lazily creates and caches one GameObject carrying this component, and makes a new unnamed one
 * whenever the cached one is missing or destroyed.
 */
using UnityEngine;

namespace BrisaFen.Editor
{
  public sealed class CoroutineContainer : MonoBehaviour
  {
    static CoroutineContainer _container;
    public static CoroutineContainer GetContainer()
    {
      if (_container == null)
      {
        _container = new GameObject().AddComponent<CoroutineContainer>();
      }
      return _container;
    }
  }
}
