/*
 * Moves a bait object along the x axis by its Rigidbody and removes it once it strays too far from
 * a player or after activation. The spawner registers callbacks through Listen and calls
 * SetDestroyParameters; until that call the distance check does nothing. Activate runs the
 * callbacks, reports the bait's x and z to the injected NoiseHappened, and schedules destruction
 * after _stopTime seconds.
 */
using System;
using DefaultNamespace.Noise;
using UnityEngine;
using Zenject;

namespace Survival.Helpers
{
    [RequireComponent(typeof(BoxCollider), typeof(Rigidbody))]
    public class BaitActivator : MonoBehaviour
    {
        [SerializeField] private float _stopTime;

        private Rigidbody _rigidBody;
        private bool _isActivate;
        private Action<GameObject> _onActivate;

        private GameObject _player;
        private float _maxDistance;
        private float _velocityX;
        [Inject] private NoiseHappened _noiseHappened;

        private void Awake()
        {
            _rigidBody = GetComponent<Rigidbody>();
        }

        private void Update()
        {
            // The velocity is rewritten every frame, so any y or z velocity gained from gravity or
            // collisions is cleared again.
            _rigidBody.velocity = new Vector3(_velocityX, 0f, 0f);
            CheckForDestroy();
        }

        private void CheckForDestroy()
        {
            if (_player == null) return;
            // Only the x gap counts: a player at x 10 and bait at x 35 with _maxDistance 20 give
            // 25, which destroys the bait.
            var x = Math.Abs(_player.transform.position.x - transform.position.x);
            if (x > _maxDistance) Destroy(gameObject);
        }

        public void Listen(Action<GameObject> onActivate) => _onActivate += onActivate;

        private void Activate()
        {
            _isActivate = true;
            _rigidBody.velocity = new Vector3(_velocityX, 0f, 0f);
            _onActivate(gameObject);
            _noiseHappened.SetLocation(transform.position.x, transform.position.z);
            Destroy(gameObject, _stopTime);
        }

        public void SetDestroyParameters(float maxDistance, GameObject player)
        {
            _maxDistance = maxDistance;
            _player = player;
        }
    }
}
