/*
 * Shows a localized warning, lasting 10 seconds, when the local player enters this trigger. Each
 * alert sets _pause to 11, and no alert is shown while it is above zero.
 */
using UnityEngine;
using Zenject;

namespace DefaultNamespace.WorldBorder
{
    public class WorldBorderAlertTrigger : MonoBehaviour
    {
        [Inject] private AlertsShow _alertsShow;

        private float _pause;
        private void OnTriggerEnter(Collider other)
        {
            // Only the local player passes; other players' colliders with the Player tag are
            // ignored.
            if (other.CompareTag("Player") && NetGame.Instance.playerController.playerId == other.GetComponent<global::Survival.Controllers.PlayerController>().playerId)
                PlayerEnter();
        }

        private void PlayerEnter()
        {
            if (_pause > 0)
                return;

            _pause = 11f;
            _alertsShow.AddAlert(AlertType.WARNING, TextGame.Localize("limitators", "You are leaving the area of ​​the map"), 10);
        }
    }
}
