/*
 * Keeps a building's box colliders switched off from Awake until BuildColliders switches them on,
 * and can deactivate the whole object through Disable.
 */
using UnityEngine;
using Zenject;

namespace Survival.Helpers.ColliderBarriers
{
    public class ModernColliderBarrier : MonoBehaviour
    {
        private void Awake()
        {
            // Passing true includes colliders on inactive children, so those start disabled too
            // and BuildColliders later reaches them as well.
            var colliders = GetComponentsInChildren<BoxCollider>(true);

            if (colliders.IsNullOrEmpty()) return;

            foreach (var boxCollider in colliders) boxCollider.enabled = false;
        }

        /// <summary>
        /// Turns on the box colliders Awake turned off.
        /// </summary>
        public void BuildColliders()
        {
            foreach (var boxCollider in GetComponentsInChildren<BoxCollider>(true))
                boxCollider.enabled = true;
        }

        private bool IsFoundationUnder(Vector3 position)
        {
            var result = false;

            return result;
        }

        public void Disable() => gameObject.SetActive(false);
    }
}
