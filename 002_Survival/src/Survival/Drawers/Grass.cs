using System.Linq;
using DG.Tweening;
using UnityEngine;

namespace Survival.Drawers
{
    /// <summary>
    /// Water grass a fishing float lands in: a clean cast catches a fish, which jumps into the
    /// nearest bucket; a miss only shakes the grass.
    /// </summary>
    public class Grass : MonoBehaviour
    {
        private const float JUMP_TIME = 1f;

        public void CatchFish(Transform[] buckets)
        {
            var bucket = buckets.OrderBy(b => (b.position - transform.position).sqrMagnitude).First();
            var fish = Instantiate(Resources.Load<GameObject>("Fish"), transform.position, Quaternion.identity);
            fish.transform.DOMove(bucket.position, JUMP_TIME).OnComplete(() => Destroy(fish));
        }

        public void Shake()
        {
            var start = transform.localEulerAngles;
            DOVirtual.Float(0f, 1f, 0.5f, t => transform.localEulerAngles = start + new Vector3(0f, 0f, Mathf.Sin(t * Mathf.PI * 4f) * 10f));
        }
    }
}
