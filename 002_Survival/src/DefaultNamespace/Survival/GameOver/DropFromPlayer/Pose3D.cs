using UnityEngine;

namespace DefaultNamespace.Survival.GameOver.DropFromPlayer
{
    /// <summary>
    /// A way a dropped bag lies: put under the bag, it turns the bag as it is turned itself.
    /// </summary>
    public class Pose3D : MonoBehaviour
    {
        public void Apply()
        {
            transform.parent.localRotation = transform.localRotation;
        }
    }
}
