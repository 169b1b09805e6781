/*
 * Clears rocks from the landing path. Any trigger collider tagged "Rocks" is deactivated and
 * destroyed, and an empty object with a gravity-free Rigidbody is left at its position for 10
 * seconds. Disable destroys this component.
 */
using DefaultNamespace.Preview.Finders;
using Statistics.Signals;
using Survival.Components;
using Survival.Controllers;
using Survival.Signals;
using UnityEngine;
using Zenject;

namespace DefaultNamespace
{
    public class LandingDestroyer : MonoBehaviour, IDisabledComponentInBuildPreview
    {
        private void OnTriggerEnter(Collider other)
        {
            if (other.tag == "Rocks")
            {
                DestroyObject(other.gameObject);
            }
        }

        private void OnCollisionEnter(Collision other)
        {
        }

        private void DestroyObject(GameObject go)
        {
            var prefabSpawned = new GameObject();
            prefabSpawned.transform.position = go.transform.position;
            var rig = prefabSpawned.AddComponent<Rigidbody>();
            rig.useGravity = false;
            go.SetActive(false);
            // The rock is deactivated at once and destroyed at the end of the frame.
            Destroy(go);
            Destroy(prefabSpawned, 10.0f);
        }

        public void Disable()
        {
            Destroy(this);
        }
    }
}
