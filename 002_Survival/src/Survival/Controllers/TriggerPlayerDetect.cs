/*
 * Forwards trigger enter and exit of colliders tagged Player or EditorOnly, as true and false, to
 * the IPlayerDetect found on this object or a parent.
 */
using Survival.Controllers;
using UnityEngine;

namespace Survival.Controllers
{
    public class TriggerPlayerDetect : MonoBehaviour
    {
        private IPlayerDetect _detect;

        private void Start()
        {
            _detect = GetComponentInParent<IPlayerDetect>();
            if (_detect == null)
                enabled = false;
        }

        private void OnTriggerEnter(Collider other)
        {
            if(other.tag == "Player" || other.tag == "EditorOnly") {
                _detect.PlayerDetect(true);   
            }
        }

        private void OnTriggerExit(Collider other)
        {
            if(other.tag == "Player" || other.tag == "EditorOnly") {
                _detect.PlayerDetect(false);   
            }
        }
    }
}
