using UnityEngine;

namespace EnvironmentMobile
{
    /// <summary>
    /// Puts an object of the moving environment on the ground it was made over: at the hit point,
    /// standing on the ground's normal, turned along the player's way, at its scale.
    /// </summary>
    public class EnvironmentMobileChanger : MonoBehaviour
    {
        public void Init()
        {
            gameObject.SetActive(true);
        }

        public void ChangePosition(RaycastHit hit)
        {
            transform.position = hit.point;
        }

        public void ChangeRotation(RaycastHit hit, Vector3 offset, float scale)
        {
            var forward = Vector3.ProjectOnPlane(offset, hit.normal);
            transform.rotation = forward.sqrMagnitude > 0f
                ? Quaternion.LookRotation(forward, hit.normal)
                : Quaternion.FromToRotation(Vector3.up, hit.normal);
        }

        public void ChangeScale(float scale)
        {
            transform.localScale = Vector3.one * scale;
        }
    }
}
