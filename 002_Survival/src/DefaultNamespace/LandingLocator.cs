/*
 * Trigger component that checks for objects tagged "Boat" without acting on them; Disable destroys
 * the component.
 */
using DefaultNamespace.Preview.Finders;
using UnityEngine;
using Zenject;

namespace DefaultNamespace
{
    public class LandingLocator : MonoBehaviour, IDisabledComponentInBuildPreview
    {
        private void OnTriggerEnter(Collider other)
        {
            if (other.tag == "Boat")
            {
            }
        }

        public void Disable()
        {
            Destroy(this);
        }
    }
}
