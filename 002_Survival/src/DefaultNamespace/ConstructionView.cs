using Construct.Model;
using UnityEngine;

namespace DefaultNamespace
{
    /// <summary>
    /// The construction being placed, as it stands on the scene.
    /// </summary>
    public class ConstructionView : MonoBehaviour
    {
        public Construction Model;

        /// <summary>
        /// Takes the view off the owner it hangs under and destroys it.
        /// </summary>
        public void Destroy(Transform owner)
        {
            if (transform.parent == owner)
                transform.SetParent(null);
            Object.Destroy(gameObject);
        }
    }
}
