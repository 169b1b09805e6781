using System.Collections.Generic;
using Construct.Model;
using UnityEngine;

namespace Survival
{
    /// <summary>
    /// The constructions the player stands in now (entered and not yet left), which an enemy
    /// attacking the player breaks first.
    /// </summary>
    public class Attack : MonoBehaviour
    {
        public readonly List<ConstructionInstance> AllNowObjects = new List<ConstructionInstance>();

        private void OnTriggerEnter(Collider other)
        {
            var construction = other.GetComponentInParent<ConstructionInstance>();
            if (construction != null && !AllNowObjects.Contains(construction))
                AllNowObjects.Add(construction);
        }

        private void OnTriggerExit(Collider other) => AllNowObjects.Remove(other.GetComponentInParent<ConstructionInstance>());
    }
}
