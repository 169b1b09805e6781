/*
 * Border trigger that sets FlyManager.StopLanding. This only happens when the local player enters,
 * matched by playerId, and the PlayerLookAt target lies within 5.4 units of this object.
 */
using Survival.Controllers;
using Survival.Signals;
using UnityEngine;
using Zenject;

namespace DefaultNamespace.WorldBorder
{
    public class WorldBorderAlertCollider : MonoBehaviour
    {
        [Inject] PlayerLookAt _playerLookAt;
        private void OnTriggerEnter(Collider other)
        {
            if(other.CompareTag("Player") && NetGame.Instance.playerController.playerId == other.GetComponent<PlayerController>().playerId)
                PlayerCollision();
        }

        private void PlayerCollision()
        {
            Debug.Log("Player TOUCH!!!!");

            // Unity's bool conversion treats a missing or destroyed object as false.
            if (_playerLookAt.Data == false)
                return;

            var d = Vector3.Distance(_playerLookAt.Data.transform.position, transform.position);
            if (d < 6 * 0.9f)
                FlyManager.StopLanding = true;
        }
    }
}
