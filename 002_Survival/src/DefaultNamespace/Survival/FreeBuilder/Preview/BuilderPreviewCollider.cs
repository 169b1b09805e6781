/*
 * Flags overlap with triggers: the flag is set while any collider stays inside and cleared on any
 * single exit, even if another collider still overlaps.
 */
using UnityEngine;

namespace DefaultNamespace.Survival.FreeBuilder.Preview
{
    public class BuilderPreviewCollider : MonoBehaviour
    {
        public bool IsCollide = false;
        
        private void OnTriggerStay(Collider other)
        {
            IsCollide = true;
        }

        private void OnTriggerExit(Collider other)
        {
            IsCollide = false;
        }
    }
}
