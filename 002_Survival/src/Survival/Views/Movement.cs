/*
 * Drives a player body built on a CharacterController. Rotation input builds up yaw and pitch,
 * which LateUpdate applies. Move handles ladders, snapping onto the ground and standing on
 * platforms, and downward raycasts against the Ground layer give the surface kind, the distance to
 * the ground and the raft state. Injected signals feed the body: damage plays a random hurt clip,
 * stealth reapplies the controller shape, and look-at signals lock input while a coroutine turns
 * the body toward a point. Ladders added through EnterLadder take over Move until ExitLadder
 * removes them.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Acme.Utils;
using DefaultNamespace.Noise;
using DefaultNamespace.Stealth;
using LoadLevelManager.Signals;
using Survival.Controllers;
using Survival.Signals;
using UnityEngine;
using Zenject;

namespace Survival.Views
{
    [RequireComponent(typeof(CharacterController))]
    public partial class Movement : MonoBehaviour
    {
        public float GroundDistance { get; private set; }

        public bool UseLadder => _usedLadder.Count > 0;

        public bool Grounded => _grounded;

        public Vector3 Position => transform.position;

        public CharacterController Controller => _controller;

        public bool IsOutRaftNow => _isOutRaftNow;

        public Vector3 CameraForward => Camera.main.transform.forward;

        public Vector3 CameraPosition => Camera.main.transform.position;

        [SerializeField]
        private AudioSource _audio;

        [SerializeField]
        private AudioClip[] _getDamageAudioClip;

        /// <summary>
        /// The box the camera turns in, what checks a step for collisions, and the source of the steps.
        /// </summary>
        [SerializeField] private Transform _cameraBox;
        [SerializeField] private CollisionChecker _collisionChecker;
        [SerializeField] private AudioSource _footstepSoundSource;
        public Transform CameraBox => _cameraBox;
        public CollisionChecker CollisionChecker => _collisionChecker;
        public AudioSource FootstepSoundSource => _footstepSoundSource;

        [Inject]
        private Damage _onDamage;

        [Inject]
        private PlayerLookAt _playerLookAt;

        [Inject]
        private PlayerStopLookAt _playerStopLookAt;

        [Inject]
        private UnloadLevel _unloadLevel;

        [Inject]
        private StealthEnable _stealthEnable;

        [Inject]
        private NoiseHappened _noiseHappened;

        private CharacterController _controller;

        private Quaternion _rotation;

        private Transform _child;

        private bool _grounded;

        private float _yaw;

        private float _pitch;

        private RaycastHit _hit;

        private readonly List<GameObject> _usedLadder = new List<GameObject>();

        private bool _isRotation;

        private Vector2 _rotateDelta;

        private int _rotateCount;

        private float _neededPitch;

        private float _neededYaw;

        private bool _isOutRaftNow;

        private bool _touchLadder;

        private float _lookAngle;

        private bool _hasFocus;

        private Vector3 _lastPlayerPosition;

        private bool _isStealth;

        /// <summary>
        /// The CharacterController must be fetched before UpdateControllerHeight runs. The body
        /// also needs at least one child, which becomes the offset object moved onto platforms.
        /// </summary>
        private void Awake()
        {
            _controller = GetComponent<CharacterController>();
            UpdateControllerHeight();

            _yaw = transform.eulerAngles.y;
            _pitch = transform.eulerAngles.x;
            _rotation = transform.rotation;

            _child = transform.GetChild(0);

            // Matches the 0.9 offset that Move uses when it snaps the body above a ground hit.
            GroundDistance = 0.9f;

            // Every damage signal, whatever its arguments, ends in PlayRandom over the hurt clips.
            _onDamage.Listen(delegate (bool activeDamage, string sourceDamage, int damage)
            {
                PlayAudio(true, "_getDamageAudioClip", damage);
            });

            _unloadLevel.Listen(Dispose);

            _stealthEnable.Listen(OnStealth);

            _playerLookAt.Listen(FocusOn);

            _playerStopLookAt.Listen(FocusOff);
        }

        /// <summary>
        /// Moves the body without going through the controller and reports the new position as a
        /// noise.
        /// </summary>
        public void SetPosition(Vector3 position)
        {
            transform.position = position;

            SendNoise();
        }

        /// <summary>
        /// Copies the resulting Euler angles back into yaw and pitch, so LateUpdate keeps this
        /// orientation instead of returning to the old input.
        /// </summary>
        public void LookAt(Vector3 position)
        {
            transform.LookAt(position);
            var eulers = transform.eulerAngles;
            _yaw = eulers.y;
            _pitch = eulers.x;
            _rotation = Quaternion.Euler(_pitch, _yaw, 0);
        }

        public Vector3 Velocity => _controller.velocity;

        /// <summary>
        /// Input is dropped while a look-at focus is active or while the body is not grounded.
        /// Otherwise the scaled angle is added, and LateUpdate applies it.
        /// </summary>
        public void Yaw(float angle, float clamp)
        {
            if (_hasFocus)
                return;

            if (_grounded == false)
                return;

            _yaw += Clamp(angle, clamp);

            _isRotation = true;
        }

        public void Pitch(float angle, float clamp)
        {
            if (_hasFocus)
                return;

            if (_grounded == false)
                return;

            // Subtracting makes positive input tilt the view upward, since a negative x rotation
            // looks up in Unity. The result is then held within ±85 degrees.
            _pitch -= Clamp(angle, clamp);

            _pitch = Mathf.Clamp(_pitch, -85, 85);

            _isRotation = true;
        }

        private void Dispose()
        {
        }

        private void PlayAudio(bool activeDamage, string s, int damage)
        {
            PlayRandom(_getDamageAudioClip);
        }

        public void Play(AudioClip clip)
        {
            _audio.clip = clip;
            _audio.loop = true;
            _audio.volume = 1f;
            _audio.Play();
        }

        /// <summary>
        /// When Squeak.Random(0.2f) returns true, nothing plays. Otherwise one clip from the array
        /// plays once at full volume, replacing whatever the shared source was playing.
        /// </summary>
        public void PlayRandom(AudioClip[] clips)
        {
            if (Squeak.Random(0.2f))
                return;

            var clip = clips.Random();
            _audio.clip = clip;
            _audio.loop = false;
            _audio.volume = 1f;
            _audio.Play();
        }

        /// <summary>
        /// Three modes run in order. On a ladder, the controller is disabled and the body is moved
        /// directly. In the air, the body waits for a downward hit close enough to snap onto. On
        /// the ground, the child offset is kept on a platform under the body.
        /// </summary>
        public void Move(ref Vector3 velocity)
        {
            if (_usedLadder.Count > 0)
            {
                // Only the first ladder entered steers the climb.
                var target = _usedLadder.First();

                _controller.enabled = false;

                var point = target.transform.position;

                var t = transform;

                // Before the ladder is touched, the body heads for the ladder's own position.
                // Afterwards it heads for the last child under the ladder's first child, so the
                // ladder object needs that hierarchy.
                if (_touchLadder)
                {
                    var points = target.transform.GetChild(0);
                    point = points.GetChild(points.childCount - 1).position;
                }

                // Vector3.Angle here compares forward with the direction to the point;
                // under 35 degrees the ladder counts as touched.
                var cameraAngle = Vector3.Angle(t.forward, point - t.position);
                // MoveTowards at 1.5 units per second never overshoots the point.
                transform.position = Vector3.MoveTowards(transform.position, point, 1.5f * Time.deltaTime);

                if (cameraAngle < 35)
                {
                    _touchLadder = true;
                    Debug.LogError($"touch ladder");
                    return;
                }

                _lookAngle = cameraAngle;
                Debug.LogError($"lookAngle: {_lookAngle}, {cameraAngle}");
                return;
            }

            _controller.enabled = true;

            var layerMask = LayerMask.GetMask("Ground");

            if (!_grounded)
            {
                _isOutRaftNow = IsOutRaft();
                _child.localPosition = new Vector3(0, 0, 0);

                // The body snaps only when the hit lies within the controller's half height, which
                // is about 0.725 at unit scale with the shape from UpdateControllerHeight. A hit
                // 0.5 below leaves the body 0.9 above the hit point.
                if (Physics.Raycast(transform.position, Vector3.down, out var hit, 4f, layerMask))
                    if (hit.distance <= _controller.bounds.extents.y)
                    {
                        transform.position = new Vector3(transform.position.x, hit.point.y + 0.9f,
                            transform.position.z);
                        _grounded = true;
                    }

                return;
            }

            _isOutRaftNow = IsOutRaft();

            // The ray is 3 units long. With no Ground hit under the body, the child returns to the
            // body's origin.
            if (Physics.Raycast(transform.position, Vector3.down, out var hit2, 3f, layerMask))
            {
                if (_isOutRaftNow)
                {
                    // Converts the world hit point into the body's local space, so the child sits
                    // on the platform surface.
                    _child.localPosition = transform.InverseTransformPoint(hit2.point);
                }

                // A collider named DeathTrigger cancels both the platform offset and the raft
                // flag.
                if (hit2.collider.name == "DeathTrigger")
                {
                    _child.localPosition = new Vector3(0, 0, 0);
                    _isOutRaftNow = false;
                }
            }
            else
                _child.localPosition = new Vector3(0, 0, 0);
        }

        private void SendNoise()
        {
            _noiseHappened.Dispatch(transform.position);
        }

        /// <summary>
        /// Scales input by the full clamp width and by frame time normalised to 60 fps. For
        /// example, angle 1 with half 0.5 gives 1 at 60 fps and 2 at 30 fps. A half below 0.0005
        /// yields 0.
        /// </summary>
        private static float Clamp(float angle, float half)
        {
            var whole = 2.0f * half;

            if (whole < 0.001f)
                return 0;

            return angle * (whole * (60 * Time.deltaTime));
        }

        /// <summary>
        /// Casts 1.5 units down against Ground. A Platform hit sets the flag true, any other hit
        /// sets it false, and a miss keeps the previous value. A Water hit moves the LevelView back
        /// to the position stored by SetFirstPosition.
        /// </summary>
        public bool IsOutRaft()
        {
            var layerMask = LayerMask.GetMask("Ground");
            var direction = Vector3.down * 1.2f;
            Debug.DrawRay(transform.position, direction, Color.blue, 2f);

            if (Physics.Raycast(transform.position, direction, out var hit, 1.5f, layerMask))
            {
                Debug.LogError($"OutRaft: {hit.collider.name}");
                _isOutRaftNow = hit.collider.name == "Platform";
                if (hit.collider.name == "Water")
                {
                    FindObjectOfType<LevelView>().transform.position = _lastPlayerPosition;
                    _child.localPosition = new Vector3(0, 0, 0);
                }
            }

            return _isOutRaftNow;
        }

        /// <summary>
        /// The ray reaches one unit past the ground distance, and a miss returns the fixed fallback
        /// kind. Every Ground collider the ray can hit needs a Surface component, since Kind is
        /// read from it directly.
        /// </summary>
        public Surfaces GetSurface()
        {
            if (Physics.Raycast(transform.position, Vector3.down, out var hit,
                GetDistanceToEarth() + 1, LayerMask.GetMask("Ground")))
            {
                return hit.collider.gameObject.GetComponent<Surface>().Kind;
            }

            return Surfaces.RUxBLOCKUxDIRT1;
        }

        /// <summary>
        /// Returns the hit distance from the body's position minus the controller's half height; a
        /// hit 2 units down with extents.y 0.725 gives 1.275. Rays are tried from the position,
        /// then 0.5 ahead and 0.5 behind along world z. The method returns 4 when none of them hits
        /// within 6 units.
        /// </summary>
        public float GetDistanceToEarth()
        {
            var vHitBox = _controller.bounds.extents.y;
            var layerMask = LayerMask.GetMask("Ground");
            var nowRaftIsLow = false;
            var direction = Vector3.down * 2;
            Debug.DrawRay(transform.position + new Vector3(0, 0, -0), direction, Color.blue, 2f);
            Debug.DrawRay(transform.position + new Vector3(0, 0, 0.5f), direction, Color.blue, 2f);
            Debug.DrawRay(transform.position + new Vector3(0, 0, 0.5f), direction, Color.blue, 2f);

            if (Physics.Raycast(transform.position, Vector3.down, out var hit, 6, layerMask))
            {
                nowRaftIsLow = hit.collider.name == "Platform";
                return hit.distance - vHitBox;
            }

            if (Physics.Raycast(transform.position, Vector3.down, out var hit2, 6,
                LayerMask.GetMask(nowRaftIsLow ? "Water" : "Ground")))
            {
                return hit2.distance - vHitBox;
            }

            if (Physics.Raycast(transform.position + new Vector3(0, 0, 0.5f), Vector3.down, out var hit3, 6,
                LayerMask.GetMask(nowRaftIsLow ? "Water" : "Ground")))
            {
                return hit3.distance - vHitBox;
            }

            if (Physics.Raycast(transform.position + new Vector3(0, 0, -0.5f), Vector3.down, out var hit4, 6,
                LayerMask.GetMask(nowRaftIsLow ? "Water" : "Ground")))
            {
                return hit4.distance - vHitBox;
            }

            return 4;
        }

        /// <summary>
        /// While the controller is airborne, each frame adds a Smooth.Shape sample and looks at a
        /// point offset by the running average of all samples since leaving the ground. For
        /// example, samples (0.2, 0.4) then (0.4, 0) give offsets of 0.3 up and 0.2 right. Touching
        /// the ground clears the sums.
        /// </summary>
        private void Update()
        {
            if (_controller.isGrounded)
            {
                _neededPitch = 0;
                _neededYaw = 0;
                _rotateCount = 0;
                return;
            }

            var elements = Smooth.Smooth.Shape(0.5f);

            _neededPitch += elements.Item1;
            _neededYaw += elements.Item2;
            _rotateCount++;

            var distance1 = _neededPitch / _rotateCount;
            var distance2 = _neededYaw / _rotateCount;

            LookAt(transform.position + Vector3.up * distance1 + Vector3.right * distance2);
        }

        /// <summary>
        /// _rotation is rebuilt every frame but written to the transform only in a frame where Yaw
        /// or Pitch ran. The flag is then cleared, so each input applies once.
        /// </summary>
        private void LateUpdate()
        {
            _rotation = Quaternion.Euler(_pitch, _yaw, 0);

            if (!_isRotation)
                return;

            _isRotation = false;

            transform.rotation = _rotation;
        }

        private void FocusOff()
        {
            _hasFocus = false;
        }

        /// <summary>
        /// Locks Yaw and Pitch. FocusOff unlocks them but does not stop the coroutine.
        /// </summary>
        private void FocusOn(Vector3 position, float time)
        {
            _hasFocus = true;
            StartCoroutine(DoFocusOn(position, time));
        }

        /// <summary>
        /// Turns toward the target every frame for the given time plus the first frame's delta. The
        /// target is moved to the body's starting height, which keeps the view level while the body
        /// stays at that height.
        /// </summary>
        private IEnumerator DoFocusOn(Vector3 position, float time)
        {
            var delta = Time.deltaTime;
            var basePosition = transform.position;

            var number = 0.0f;
            var total = time + delta;

            while (number <= total)
            {
                position.y = basePosition.y;
                LookAt(position);

                yield return null;

                number += Time.deltaTime;
            }
        }

        /// <summary>
        /// The list allows duplicates, and each ExitLadder call removes one entry, so UseLadder
        /// stays true until all entries are gone.
        /// </summary>
        public void EnterLadder(GameObject obj)
        {
            _usedLadder.Add(obj);
            Debug.LogError($"EnterLadder {_usedLadder.Count} ({obj.name})");
        }

        /// <summary>
        /// Clearing the touch flag makes the next climb start by heading for the ladder itself.
        /// </summary>
        public void ExitLadder(GameObject obj)
        {
            _usedLadder.Remove(obj);
            _touchLadder = false;
            Debug.LogError(
                $"ExitLadder {_usedLadder.Count} ({obj.name}) - {Controller.isGrounded} - {GroundDistance}");
        }

        /// <summary>
        /// Reapplies the controller shape on every stealth change.
        /// </summary>
        private void OnStealth(bool isStealth)
        {
            _isStealth = isStealth;
            UpdateControllerHeight();
        }

        /// <summary>
        /// Only the center's y is replaced; its x and z keep whatever values the component had.
        /// </summary>
        private void UpdateControllerHeight()
        {
            _controller.height = 1.450529f;

            _controller.radius = 0.4f;

            var center = _controller.center;
            center.y = 1.5f;
            _controller.center = center;
        }

        /// <summary>
        /// Stores the point that IsOutRaft returns the level to on a Water hit. If a Platform lies
        /// within 1.5 units below, the hit point's world coordinates are assigned as the child's
        /// local position.
        /// </summary>
        public void SetFirstPosition(Vector3 burnerPos)
        {
            _lastPlayerPosition = burnerPos;
            var layerMask = LayerMask.GetMask("Ground");
            var direction = Vector3.down * 2f;
            Debug.DrawRay(transform.position, direction, Color.blue, 2f);

            if (Physics.Raycast(transform.position, direction, out var hit, 1.5f, layerMask))
            {
                if (hit.collider.name == "Platform")
                {
                    _child.localPosition = new Vector3(hit.point.x, hit.point.y, hit.point.z);
                }
            }
        }

        /// <summary>
        /// Runs both when the application gains focus and when it loses it, and clears the stealth
        /// and ladder-touch flags either way.
        /// </summary>
        private void OnApplicationFocus(bool hasFocus)
        {
            _isStealth = false;
            _touchLadder = false;
        }

        /// <summary>
        /// How far away the markers of stations show.
        /// </summary>
        public float DistanceOfStationsToShow = 100f;

        /// <summary>
        /// The player's model: the body's first child.
        /// </summary>
        public Transform ModelTransform => transform.childCount > 0 ? transform.GetChild(0) : transform;

        /// <summary>
        /// The body's speed factor.
        /// </summary>
        public float speed = 1f;
    }
}
