/*
 * Moves and turns the player each late step: it reads the animator's OnRaft flag, then either
 * steers toward a stored auto-move target or applies gravity and axis input, plays throttled
 * footstep clips with a matching noise signal, turns body and camera from look axes, and writes
 * the current speed back to the animator. Speed and clips depend on that raft flag and on the
 * static CurrentSurface. The _disableMove flag gates steering and look but not footsteps or the
 * animator update.
 */
using System;
using Acme.Joys;
using Adrvertise;
using DefaultNamespace.Noise;
using DefaultNamespace.Noise.Data;
using Other;
using DG.Tweening;
using Statistics.Signals;
using Survival.Signals;
using Survival.Views;
using Survival.Windows;
using Spreadsheets.Stepables;
using UnityEngine;

namespace Survival.Controllers
{
    /// <summary>
    /// LateStep is the per-frame entry point, and it runs CheckOutRaft before Move so that speed
    /// and footstep choices see this frame's raft flag.
    /// </summary>
    public class MovementController : ILateStepable
    {
        [Serializable]
        public class Settings
        {
            [Header("Fall")]
            public float MaxAltitude = 2;
            public float SpeedY = 3;
            public float SpeedX = 0.5f;
            [Header("Fall values")]
            public FallValue[] FallValues;
            [Header("Controller Settings")]
            public float AntiBumpFactor = 12f;
            public float Walk = 4f;
            /// <summary>
            /// GetSpeed returns this while the animator's OnRaft flag is true, that is while
            /// _isOutRaft is false.
            /// </summary>
            public float OutRaft = 4f;
            public float Jump = 7f;
            public float JumpFromWater = 5f;
            public float Gravity = 9.8f;
            public float Radius = 0.4f;
            public LayerMask Layer;
            public float Run = 7f;
            [Header("Sounds")]
            public float Footstep = 0.8f;
            public float Splash = 1f;
            public AudioClip[] SoundRaft;
            public AudioClip[] SoundSand;
            public AudioClip[] SoundStone;
            public AudioClip[] SoundWood;
            public AudioClip[] SoundLadder;
            public AudioClip[] SoundDefault;
            public AudioClip[] SoundJump;
            [Header("Limits")]
            public float YawClamp;
            public float PitchClamp;
            [Serializable]
            public class FallValue
            {
                public float FromAltitude;
                public float ToAltitude;
                public int DamagePercent;
                public AudioClip SoundFall;
                public AudioClip SoundLanding;
            }
        }

        /// <summary>
        /// Animator float parameter: Move writes the player's current speed to it each frame, and
        /// ChangeCharacteristicPosition reads it back.
        /// </summary>
        public const string PLAYER_VELOCITY = "PlayerVelosity";

        /// <summary>
        /// Static, so one value is shared by every instance; GetSpeed and Footstep read it to
        /// choose speed and clips.
        /// </summary>
        public static Surfaces CurrentSurface;
        private const string OnRaft = "OnRaft";
        private const string OnGround = "OnGround";

        private readonly JoysPlayer _player;
        private readonly Movement _view;
        private readonly PlayerOutRaft _onPlayerOutRaft;
        private readonly StatisticsAdd _statisticsAdd;
        private readonly Settings _settings;
        private readonly PlayerLookAt _playerLookAt;
        private readonly PlayerStopLookAt _playerStopLookAt;
        private readonly Construct.Replace.Signals.ReplaceSignals _replaceSignals;
        private readonly CharacteristicChanged _characteristicChanged;
        private readonly NoiseHappened _noiseHappened;

        /// <summary>
        /// Only the y component changes here: it accumulates gravity while airborne and resets to
        /// zero when grounded.
        /// </summary>
        private Vector3 _velocity;
        private float _lastStepSound;
        private bool _isOutRaft;
        private bool _jump;
        private bool _isPause;
        private float _swimDistance;
        private Vector3 _oldPosition;
        private ScreenState _opened;
        private bool _disableMove;

        private Transform _autoTarget;
        private float _minDistanceSqr;
        /// <summary>
        /// Counts down by Time.deltaTime in AutoMovement while _startingTime keeps its start value;
        /// LookLimited also divides by _startingTime.
        /// </summary>
        private float _turningTime;
        private float _startingTime;
        public static Vector3 PositionOnDeath;
        private Action _moveFinish;
        private bool _isFirst;
        private bool _isJump;
        private float _timeJump;
        private float _timeBlockJump;

        public bool IsPaused => _isPause;
        public bool IsOutRaftNow => _isOutRaft;

        /// <summary>
        /// Stores an auto-move request; for example, a minDistance of 1.5 is kept as 2.25. Starting
        /// and remaining turn time begin equal, so their ratio starts at 1.
        /// </summary>
        private void OnAutoMove(Transform target, float minDistance, float turningTime, Action moveFinish)
        {
            _autoTarget = target;
            _turningTime = turningTime;
            _startingTime = turningTime;
            _minDistanceSqr = minDistance * minDistance;
            _moveFinish = moveFinish;
        }

        private void OnScreenStateChange(ScreenState state)
        {
            _opened = state;
        }

        public void LateStep()
        {
            CheckOutRaft();
            Move();
        }

        private void CheckOutRaft()
        {
            _isOutRaft = !AklManager.AnimCommon.GetBool(OnRaft);
        }

        private void Move()
        {
            if (!_disableMove)
            {
                if (_autoTarget != null)
                    AutoMovement(GetSpeed());
                else
                    MoveToTarget(GetSpeed());
            }
            else
                _player.SetAutoDirection(Vector3.zero, 0f);
            Footstep();
            if (!_disableMove)
                Look();
            AklManager.AnimCommon.SetFloat(PLAYER_VELOCITY, _player.CurrentSpeed);
            ChangeCharacteristicPosition();
        }

        /// <summary>
        /// Three cases: on the raft (OnRaft true) gives OutRaft, off the raft on water gives Walk,
        /// and off the raft on any other surface gives Run.
        /// </summary>
        private float GetSpeed()
        {
            return !_isOutRaft
                ? _settings.OutRaft
                : CurrentSurface != Surfaces.Water
                    ? _settings.Run
                    : _settings.Walk;
        }

        private void AutoMovement(float speed)
        {
            var target = _autoTarget.position;

            // Flattening the target to the player's height makes the distance test and the walk
            // direction ignore vertical difference.
            target.y = _player.transform.position.y;
            var passed = (_player.transform.position - target).sqrMagnitude < _minDistanceSqr;
            _turningTime -= Time.deltaTime;
            // Example: turningTime 0.5 and deltaTime 0.02 give a ratio of 0.96 and a factor near
            // 1.04, which Vector3.Lerp clamps to 1, so forward takes the full target direction.
            // Once the countdown goes negative, the factor clamps to 0 and forward stays
            // unchanged.
            var timee = _turningTime / _startingTime;
            _player.transform.forward = Vector3.Lerp(
                _player.transform.forward,
                _autoTarget.transform.position - _player.transform.position,
                1f / timee);

            // On arrival it runs the callback and sets no direction this frame; _autoTarget stays
            // set, so the next LateStep repeats this check.
            if (passed)
            {
                _moveFinish();
                return;
            }

            _player.SetAutoDirection((target - _player.transform.position).normalized, speed);
        }
        
        private void MoveToTarget(float speed)
        {
            // Grounded resets vertical speed to zero; while airborne it grows downward by Gravity
            // per second, so 9.8 over 0.5 s reaches -4.9.
            _velocity.y = _view.Controller.isGrounded ? 0f : _velocity.y - _settings.Gravity * Time.deltaTime;
            _view.Controller.Move(_velocity * Time.deltaTime);
            _view.CollisionChecker.CheckAndSetPosition(_view.transform.position + _velocity);

            float deltaX = Input.GetAxis("Horizontal");
            float deltaY = Input.GetAxis("Vertical");
            _player.SetDirection(deltaY, deltaX, speed);
        }

        private void Footstep()
        {
            var sounds = !_isOutRaft ? _settings.SoundRaft : GetSoundsMove(CurrentSurface);
            // With no clips, or with a speed under 0.1, no step plays this frame and
            // _lastStepSound is left as is.
            if (sounds == null || sounds.Length == 0 || _player.CurrentSpeed < 0.1f) return;

            if (Time.time - _lastStepSound < StepTime()) return;
            _lastStepSound = Time.time;
            float clipVolume = UserSettings.SoundsSettings.GetSoundValue();
            var sound = sounds[UnityEngine.Random.Range(0, sounds.Length)];
            float allVolume = UserSettings.SoundsSettings.GetAllSoundsValue();
            Vector3 myPos = new Vector3(_view.transform.position.x, 0, _view.transform.position.z);
            _noiseHappened.Dispatch(new NoiseInfo("step", NoiseType.Step, myPos, sound.length == 0f ? 0.2f : sound.length));
            SoundPlayer.Instance.PlaySound(MusicType.IS_SOUND, sound, _view.FootstepSoundSource, volume: clipVolume * allVolume, pitch: UnityEngine.Random.Range(0.9f, 1.1f));
        }

        /// <summary>
        /// Example: Footstep 0.8 at speed 4 gives 1.25 × 1/8 ≈ 0.156 s between steps. Below speed
        /// 0.25 the divisor floors at 0.5, which gives 2.5 s.
        /// </summary>
        private float StepTime() => 1f / _settings.Footstep * 1f / Mathf.Max(0.5f, _player.CurrentSpeed * 2f);

        private AudioClip[] GetSoundsMove(Surfaces surface)
        {
            switch (surface)
            {
                case Surfaces.Relief:
                    return _settings.SoundRaft;
                case Surfaces.Sand:
                    return _settings.SoundSand;
                case Surfaces.Solid:
                    return _settings.SoundStone;
                case Surfaces.Water:
                    return _settings.SoundDefault;
                case Surfaces.Wood:
                    return _settings.SoundWood;
                default:
                    return _settings.SoundDefault;
            }
        }

        private void Look()
        {
            if (_player.LookLimited)
            {
                LookLimited();
                return;
            }

            if (Joystick.Instance.HandInteraction())
                return;

            _view.transform.Rotate(0, Input.GetAxis("Look X") * _settings.SpeedX, 0, Space.Self);
            _view.CameraBox.transform.Rotate(-Input.GetAxis("Look Y") * _settings.SpeedY, 0, 0, Space.Self);
            
            float maxAngle = 0.5f;
            // localEulerAngles.x lies in [0, 360), so this keeps pitch within 0.5 degrees of
            // level: 30 becomes 0.5 and 300 becomes 359.5.
            var rot = _view.CameraBox.transform.localEulerAngles.x;
            if (rot < 180)
                rot = Mathf.Clamp(rot, -1f, maxAngle);
            else
                rot = Mathf.Clamp(rot, 360.0f - maxAngle, 361f);
            
            var camRot = new Vector3(rot,
                _view.CameraBox.transform.localEulerAngles.y,
                _view.CameraBox.transform.localEulerAngles.z);
            _view.CameraBox.transform.localRotation = Quaternion.Euler(camRot);
        }

        /// <summary>
        /// Limited look: vertical input can swing the camera toward its left side, and horizontal
        /// input yaws camera and body scaled by 1/_startingTime.
        /// </summary>
        private void LookLimited()
        {
            if (Joystick.Instance.HandInteraction())
                return;
            if (Input.GetAxis("Look Y") * _settings.SpeedY != 0)
            {
                if (_startingTime <= 0)
                    _startingTime = _turningTime;
                var sign = Vector3.Dot(_view.CameraBox.transform.right, _view.CameraBox.transform.up);
                if (sign < 0)
                    sign = -1;
                else
                    sign = 1;
                // Vector3.Lerp clamps its factor to [0, 1], so a negative axis-times-sign leaves
                // forward as is, and a factor of 1 points it along the camera's left.
                Vector3 forw =  Vector3.Lerp(_view.CameraBox.transform.forward, 
                        -_view.CameraBox.transform.right, 
                        Input.GetAxis("Look Y") * sign) 
                    .normalized;

                if (Mathf.Abs(Input.GetAxis("Look Y")) > 0.8f)
                    _view.CameraBox.transform.forward = forw;
            }

            if (Input.GetAxis("Look X") * _settings.SpeedX != 0)
            {
                if (_startingTime <= 0)
                    _startingTime = _turningTime;
                // The camera turns at 1/2.3 of the body rate: with SpeedX 0.5, axis 1 and
                // _startingTime 1, the camera gets about 0.217 degrees and the body 0.5.
                _view.CameraBox.transform.Rotate(0, Input.GetAxis("Look X") * _settings.SpeedX / 2.3f / _startingTime,
                    0);
                _view.CameraBox.transform.position = new Vector3(_view.CameraBox.transform.position.x, 5,
                    _view.CameraBox.transform.position.z);
                _view.transform.Rotate(0, Input.GetAxis("Look X") * _settings.SpeedX / _startingTime, 0, Space.Self);
            }
        }

        private float _timer = 0;

        private void ChangeCharacteristicPosition()
        {
            var mod = AklManager.AnimCommon.GetFloat(PLAYER_VELOCITY);
            // The value sent starts at 0. A negative animator speed sends twice the frame time,
            // for example 0.032 at deltaTime 0.016; otherwise the previous value is sent again.
            if (mod < 0)
            {
                _timer = 2f * Time.deltaTime;
                _characteristicChanged.Dispatch(Characteristic.RIGHT_HAND_POSITION, _timer);
            }
            else
                _characteristicChanged.Dispatch(Characteristic.RIGHT_HAND_POSITION, _timer);
        }

        public void StopMoving(bool stop)
        {
            _disableMove = stop;
        }

        public void SetPosition(Vector3 position) => _view.transform.position = position;

        public void RotateTo(Vector3 to) => _view.transform.rotation = Quaternion.Euler(to);

        /// <summary>
        /// Moves horizontally only: the position and the look target both take the current height,
        /// so the body turns only around the vertical axis.
        /// </summary>
        public void SetPositionAndLookAt(Vector3 position, Vector3 see, float timeSeeRotate = 0.5f)
        {
            var tmpPosition = position;
            var tmpSee = see;
            tmpPosition.y = _view.transform.position.y;
            tmpSee.y = _view.transform.position.y;
            _view.transform.position = tmpPosition;
            _view.transform.LookAt(tmpSee);
            _view.transform.DORotate(_view.transform.rotation.eulerAngles, timeSeeRotate);
            // Vector3.right is (1, 0, 0), a one-degree pitch; the next free Look pass clamps it to
            // 0.5.
            _view.CameraBox.transform.localRotation = Quaternion.Euler(Vector3.right);
        }

        public Vector3 GetPosition() =>
            _view.transform.position + Vector3.up; //Заодно и сдвиг по высоте на случай если по земле.

        public Quaternion GetRotation() => _view.CameraBox.transform.localRotation;

        public void LookAt(Vector3 position) => _view.transform.LookAt(position.WithY(_view.transform.position.y));

        public void Death() => _disableMove = true;

        public void Jump()
        {
            if (_settings.Jump == 0) return;
            AklManager.AnimCommon.SetBool("DoJump", true);
        }

        /// <summary>
        /// The layers of the raft's floor and of its stairs.
        /// </summary>
        public static readonly int LayerOfRaft = LayerMask.NameToLayer("Raft");
        public static readonly int LayerOfStair = LayerMask.NameToLayer("Stair");

        private readonly Damage _damage;

        /// <summary>
        /// The player's body: the movement view's object.
        /// </summary>
        public Transform transform => _view.transform;

        public T GetComponent<T>() => _view.GetComponent<T>();

        /// <summary>
        /// An enemy's bite: the player takes that damage.
        /// </summary>
        public void ReduceHealthFromAttack(int damage) => _damage.Invoke(true, "enemy", damage);

        /// <summary>
        /// Clears the same flag that StopMoving and Death set, so it re-enables movement as well as
        /// look.
        /// </summary>
        public void EnableRotation() => _disableMove = false;
    }
}
