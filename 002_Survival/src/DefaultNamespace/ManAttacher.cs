/*
 * Keeps the local player attached to the level root while on the raft and detached while off it.
 * The off-raft state comes from PlayerOutRaft callbacks. Each time the timer runs out, the
 * player's grandparent link is either cut from LevelParent or restored to it. Restoring it also
 * replaces RootMotionController components with a new BaseController and a Movement. The next
 * check comes after 0.25 s, or after 1 s when detaching finds no player or a different
 * grandparent.
 */
using UnityEngine;
using Survival.Models;
using Zenject;
using Survival.Signals;
using Survival.Controllers;
using Survival.Views;

namespace DefaultNamespace
{
    public class ManAttacher : MonoBehaviour
    {
        private float _timer;
        private bool _isPlayerOutRaft;

        [Inject] private FlyView _flyView;
        [Inject] private PlayerOutRaft _playerOutRaft;

        /// <summary>
        /// The subscription made here is released in OnDestroy.
        /// </summary>
        private void Awake()
        {
            _playerOutRaft.Listen(OnChangePlayerOutRaft);
        }

        private void OnChangePlayerOutRaft(bool state)
        {
            _isPlayerOutRaft = state;
        }

        private void Update()
        {
            if (_timer > 0)
                _timer -= Time.deltaTime;
            else
            {
                IsManDown();
                if (_isPlayerOutRaft)
                {
                    ManDetach();
                }
                else
                    AttachMan();
            }
        }

        /// <summary>
        /// Returns false when the cast hits more than five colliders. In flight it casts 2 units
        /// along +x from the world origin; otherwise it casts the player's capsule downward.
        /// </summary>
        private bool IsManDown()
        {
            RaycastHit[] info;
            if (FlyManager.IsFly)
            {
                var ray = new Ray(Vector3.zero, Vector3.right);
                info = Physics.RaycastAll(ray, 2);
            }
            else
            {
                // No player spawned yet: nothing to cast from (attach and detach wait for him too).
                if (NetGame.Instance.playerController == null)
                    return false;
                var col = NetGame.Instance.playerController.GetComponent<CharacterController>();
                // This is the centre of the top sphere. With center (0,1,0), height 2 and radius
                // 0.5 it lies at 1.5 units above the player's position.
                var point0 = NetGame.Instance.playerController.transform.position + col.center + (Vector3.up * (col.height * 0.5F - col.radius));
                info = Physics.CapsuleCastAll(point0, point0 + Vector3.up * 0.63f, col.radius, Vector3.down, 0.4f);
            }

            if (info.Length > 5)
                return false;
            return true;
        }

        private void ManDetach()
        {
            if (NetGame.Instance.playerController == null || NetGame.Instance.playerController.transform.parent.parent != LocationInstaller.LevelParent)
            {
                _timer = 1;
                return;
            }
            if (NetGame.Instance.playerController.transform.parent.parent == LocationInstaller.LevelParent)
            {
                // For admins it returns without resetting the timer, so the check repeats on the
                // next frame.
                if(GameObject.FindObjectOfType<AdmController>() != null || NetGame.Instance.playerController.isAdmin)
                    return;

                NetGame.Instance.playerController.transform.parent.parent = null;
            }
            _timer = 0.25f;
        }

        private void AttachMan()
        {
            if (NetGame.Instance.playerController == null)
            {
                return;
            }
            // The player is reattached when there is no grandparent, or when the grandparent sits
            // more than 15 units from the world origin.
            if (NetGame.Instance.playerController.transform.parent.parent == null || NetGame.Instance.playerController.transform.parent.parent.transform.position.magnitude > 15)
            {
                NetGame.Instance.playerController.transform.parent.parent = LocationInstaller.LevelParent;
                foreach (var c in NetGame.Instance.playerController.GetComponents<RootMotionController>())
                {
                    DestroyImmediate(c);
                }

                var controller = NetGame.Instance.playerController.gameObject.AddComponent<BaseController>();
                controller.Init(NetGame.Instance.playerController.playerId, NetGame.Instance.playerController.isLocalPlayer, 0);
                controller.platformID = -1;
                NetGame.Instance.playerController.MyID = controller;

                var raft = NetGame.Instance.playerController.gameObject.AddComponent<Movement>();
                // The new Movement runs at twice its default speed.
                raft.speed = raft.speed * 2;
            }
            _timer = 0.25f;
        }

        private void OnDestroy()
        {
            _playerOutRaft.Unlisten(OnChangePlayerOutRaft);
        }
    }
}
