using UnityEngine;

namespace Survival.Drawers
{
    /// <summary>
    /// The effect where the hook lands: placed at the hit point, removed after its time.
    /// </summary>
    public class DropDrawer : MonoBehaviour
    {
        [SerializeField] private float _lifeTime = 2f;

        public void Init(Vector3 position)
        {
            transform.position = position;
            Destroy(gameObject, _lifeTime);
        }
    }
}
