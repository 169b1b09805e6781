using System;
using System.Collections.Generic;
using Acme;
using DefaultNamespace.Player;
using DG.Tweening;
using Survival.Components;
using Survival.Controllers;
using Survival.Models;
using Survival.Signals;
using Survival.Utils;
using Survival.Views;
using UniRx;
using UnityEngine;
using Zenject;
using ItemType = Survival.Models.TypeTools;

namespace Survival.Drawers
{
    /// <summary>
    /// Animates a thrown hook as a small state machine run from Update. Drop launches the hook from
    /// the camera along the camera's forward direction under gravity, draws a line from the hand
    /// point, and pins the hook where a per-frame raycast hits. Press, Release, Reset and Take
    /// switch to Pull, which moves the hook back toward the hand point. On arrival the line is
    /// hidden and, if Take recorded an object name, that item's view is moved onto the arms' item
    /// point. Start must run first, because it caches the camera and hand transforms.
    /// </summary>
    public class HookDrawer : MonoBehaviour
    {
        /// <summary>
        /// None leaves the hook where it is, for example pinned after a hit; Drop runs the flight
        /// step every frame; Pull reels the hook back to the hand.
        /// </summary>
        public enum HookState
        {
            None,
            Drop,
            Pull
        }

        [SerializeField] private LineRenderer _line;
        [SerializeField] private float _speed;
        [SerializeField] private float _gravity;
        [SerializeField] private float _hookBackSpeed;

        [SerializeField] private LayerMask _mask;
        [SerializeField] private LayerMask _maskHit;
        [Header("Preview")] [SerializeField] private MeshFilter _mesh;
        [SerializeField] private MeshRenderer _meshRenderer;

        [Inject] private ArmsDrawer _armsDrawer;
        [Inject] private AddSpecialItem _getSpecial;
        [Inject] private MovementController _movement;
        [Inject] private Adrvertise.AnalyticsRaft _analyticsRaft;

        private readonly List<PickableComponent> _pickable = new List<PickableComponent>();

        public float DropSpeed { get; set; }

        public bool IsFlying
        {
            get => _flying;
            set => _flying = value;
        }

        private Action<double> _onCollide;
        private Action _onMiss;
        /// <summary>
        /// Set by PressStart and read by Press to measure how long the press lasted.
        /// </summary>
        private float _pressTime;
        private float _actionTime;
        /// <summary>
        /// Press keeps this in the range 0 to 1, and HookMoveToCam uses it to scale the thrust and
        /// the speed cap.
        /// </summary>
        private float _force;
        private float _hookStartPullDist;
        private Quaternion _finalLook;
        private Vector2 _vector2Temp1;
        private Vector2 _vector2Temp2;

        private Transform _camera;
        private Transform _hand;
        private Vector3 _velocity;
        private Vector3 _position;
        private Vector3 _previous;
        private RaycastHit _hit;

        bool _flying;

        private int _currentTutorialThatch;
        HookState _state;
        private bool _pull;
        private string _objectName;

        void Start()
        {
            _camera = Camera.main.transform;
            _hand = _camera.Find("item_hand_point");
        }

        void Update()
        {
            switch (_state)
            {
                case HookState.Drop:
                    HookMoveToCam();
                    break;

                case HookState.Pull:
                    // The target lies hookBackSpeed*(distance+1.35)*0.5 from the hand along
                    // _finalLook's x axis. For example, hookBackSpeed 0.5 at distance 10 puts it
                    // about 2.84 units out.
                    _position =
                        _hand.position + _finalLook *
                        new Vector3(
                            _hookBackSpeed * (Vector3.Distance(transform.position, _hand.position) + 1.35f) * .5f, 0,
                            0);
                    // Moves the hook at most 90 units per second, whatever the frame rate.
                    transform.position = Vector3.MoveTowards(transform.position, _position, 90 * Time.deltaTime);

                    transform.LookAt(_hand.position);
                    transform.eulerAngles += new Vector3(0, 90, 90);
                    // Within 0.5 units of the hand the pull ends and the line is hidden.
                    if (Vector3.Distance(transform.position, _hand.position) < .5f)
                    {
                        _state = HookState.None;
                        _line.enabled = false;

                        if (!string.IsNullOrEmpty(_objectName))
                        {
                            var view = _armsDrawer.GetView(_objectName);
                            var t = view.CachedTransform;
                            t.eulerAngles =
                                new Vector3(t.eulerAngles.x, t.eulerAngles.y, t.eulerAngles.z + view.HookRotation);
                            t.localPosition = .027f * Vector3.back;
                            t.parent = _armsDrawer.Mesh.ItemPoint;

                            // Copied into a local because _objectName is cleared below, before any
                            // timer tick runs.
                            var attachedName = _objectName;
                            // Each tick computes x = 1 - 10*distance, and Do moves the item to
                            // (1.25-x)*0.027 back; for example, a distance of 0.02 gives x = 0.8
                            // and a new distance of about 0.012. The first value always passes
                            // Distinct, and the subscriber then restores opacity and zeroes the
                            // position, so the next tick fails TakeWhile and the sequence
                            // completes.
                            Observable.Timer(1, 1)
                                .Select(_ => 1f - (Vector3.Distance(t.localPosition, Vector3.zero) * 10))
                                .TakeWhile(_ => t.localPosition != Vector3.zero)
                                .Do(x => t.localPosition = (1.25f - x) * .027f * Vector3.back)
                                .Distinct()
                                .Subscribe(x =>
                                {
                                    _armsDrawer.SetNoTransparent(attachedName);
                                    t.localPosition = 0 * Vector3.right;
                                });
                        }

                        _objectName = null;
                    }

                    break;
            }
        }

        private void HookMoveToCam()
        {
            Vector3 dir = _camera.forward;
            _velocity += _gravity * -Vector3.up * Time.deltaTime;
            _previous = transform.position;

            // The thrust factor is 2 - clamp(force*3, 1, 1.5): a force up to 1/3 gives 1, a force
            // of 0.4 gives 0.8, and a force of 0.5 or more gives 0.5. The speed cap below is 155 -
            // 120*force, so 155 at force 0 and 35 at force 1.
            dir *= _speed * (2.0f - (Mathf.Clamp(_force * 3, 1, 1.5f)));
            _velocity += Vector3.ClampMagnitude(dir, 24);
            _velocity = Vector3.ClampMagnitude(_velocity, 155f - (12 * _force * 10));

            _line.SetPosition(0, _hand.position);
            // The line is drawn to the position from before this frame's move.
            _line.SetPosition(1, _previous);
            transform.position = _previous + _velocity * _armsDrawer.Mesh.Speed * Time.deltaTime;

            // The ray covers exactly this frame's step, so a fast hook cannot skip past a collider
            // that lies between two frames.
            if (Physics.Raycast(_previous, transform.position - _previous, out _hit,
                Vector3.Distance(transform.position, _previous), _maskHit))
            {
                // Zeroed velocity and leaving Drop pin the hook at the hit point.
                _velocity = Vector3.zero;
                _state = HookState.None;
                transform.position = _hit.point;
                transform.LookAt(_hit.point + _hit.normal);
                transform.eulerAngles += new Vector3(0, 0, 90);

                var sound = Game.Get().Sounds.Play("ObjectorProjectileLanding", gameObject);
                sound.Spread = 60;

                var sprite = transform.FindChildRecursively("Sprite");
                // The sprite bobs 0.5 units on local Y over 1.5 seconds in an endless yoyo.
                sprite.DOLocalMoveY(.5f, 1.5f).SetLoops(-1, LoopType.Yoyo).SetEase(Ease.InOutQuad);

                var drawer = Instantiate(Resources.Load<GameObject>("Fx/FxHook"));
                drawer.GetComponent<DropDrawer>().Init(_hit.point);
            }

            // Set on every flight frame, including the hit frame; it stays true until something
            // sets IsFlying false.
            _flying = true;
        }

        public void Drop()
        {
            if (!_armsDrawer.TryGetSelectedType(out ItemType type))
                return;

            // A drop goes ahead only when the selected tool is Hook or Bonus and the first
            // column's IsTime check passes.
            if (!((type == ItemType.Hook || type == ItemType.Bonus) && _armsDrawer.IsTime(column: Column.First)))
                return;
            DoDrop();
        }

        private void DoDrop()
        {
            // Queued before the early returns, so the preview mesh is refreshed 0.3 seconds later
            // even when the drop is abandoned.
            Invoke(nameof(SetDropObjectMesh), .3f);
            if (_armsDrawer == null || _camera == null)
                return;

            _previous = transform.position;

            var isFirstColumn = _armsDrawer.IsTime(column: Column.First);
            if (!isFirstColumn)
            {
                _state = HookState.None;
                _line.enabled = false;
                return;
            }

            _state = HookState.Drop;
            transform.position = _camera.position;
            _velocity = Vector3.zero;

            _line.enabled = true;
            SetDropObjectMesh();
            // Replaces the mesh SetDropObjectMesh just set with the one on _meshRenderer's own
            // object, or null if that object has none, and then keeps a single material.
            _mesh.mesh = _meshRenderer.TryGetComponent(out MeshFilter mf) ? mf.mesh : null;
            var material = _meshRenderer.material;
            _meshRenderer.materials = new Material[1] {material};
        }
        /// <summary>
        /// Returns an item name and a negative amount as text, or an empty array when nothing is
        /// selected or the name is empty; it also starts the pull.
        /// </summary>
        public string[] Take()
        {
            var selectedObject = _armsDrawer.CurrentObjectSelected;
            if (selectedObject == null)
                return new string[0];
            var view = _armsDrawer.GetView(selectedObject.name);

            // Stored before the empty-name check; Update skips attaching when the name is null or
            // empty.
            _objectName = selectedObject.name;

            if (string.IsNullOrEmpty(selectedObject.name))
                return new string[0];

            _finalLook = _armsDrawer.Mesh.transform.rotation;
            _line.SetPosition(0, _hand.position);

            _state = HookState.Pull;

            if (selectedObject.name == HookHint.None)
            {
                if (_armsDrawer.SpecialItems.Count > 0)
                {
                    // Special items take priority: the first one is dispatched with an amount of
                    // -1 and is returned as the result.
                    _getSpecial.Dispatch(new Metadata().With(Metakeys.Amount, -1), _armsDrawer.SpecialItems[0]);
                    return new string[] {_armsDrawer.SpecialItems[0], $"-{Rand.Amount}"};
                }

                Player.Take(selectedObject.name, 0, out Dictionary<string, int> dict);
                // When TryGetEnumerator succeeds, the result uses the key and value from
                // e.Current; otherwise it falls back to the selected name.
                return dict.TryGetEnumerator(out Dictionary<string, int>.Enumerator e)
                    ? new string[] {e.Current.Key, $"-{e.Current.Value}"}
                    : new string[] {selectedObject.name, $"-{Rand.Amount}"};
            }

            view.DropItem();

            // When the view has a Return item, Player.Take is called with that item and
            // Rand.Amount times MultiplyReturn.
            if (view.Return != null)
                Player.Take(view.Return, Rand.Amount * view.MultiplyReturn);

            return new string[2] {selectedObject.name, $"-{Rand.Amount}"};
        }

        /// <summary>
        /// Stores the callbacks and arms Press only when the selected object is a Hook; otherwise
        /// any earlier callbacks stay as they were.
        /// </summary>
        public void Listen(Action<double> onCollide, Action onMiss)
        {
            if (_armsDrawer.CurrentObjectSelected.Type() != ItemType.Hook)
                return;
            _onCollide = onCollide;
            _onMiss = onMiss;
            _pull = true;
        }

        public void Unlisten()
        {
            _onCollide = null;
            _onMiss = null;
            _state = HookState.None;
            _pull = false;
        }

        public void PressStart()
        {
            // Both conditions read the same _flying field, so the press is ignored until the hook
            // has flown.
            if (!IsFlying && !_flying)
                return;

            _pressTime = Time.unscaledTime;
            var sound = Game.Get().Sounds.Play("Hook", gameObject);
            sound.AudioSource.pitch += .2f;
        }

        private void SetDropObjectMesh()
        {
            if (_armsDrawer.CurrentObjectSelected == null)
                return;

            Transform t = _armsDrawer.GetView(_armsDrawer.CurrentObjectSelected.name)
                .transform
                .Search("GFX_Parent/GFX");

            _mesh.mesh = t.TryGetComponent(out MeshFilter mf) ? mf.mesh : null;
            var material = t.GetComponent<Renderer>().material;
            _meshRenderer.materials = new Material[1] {material};
            _meshRenderer.enabled = false;
        }

        /// <summary>
        /// Works when Listen has armed it or during Drop. The force is the number of seconds since
        /// PressStart, clamped to 0..1: a 0.4 s hold gives 0.4 and a pitch of 0.6, while 2 s gives
        /// 1 and a pitch of 0. If PressStart returned early, the earlier _pressTime is used.
        /// </summary>
        public float Press()
        {
            if (!_pull && _state != HookState.Drop)
                return 0;

            _state = HookState.Pull;

            _velocity = Vector3.zero;

            _force = Mathf.Clamp01(Time.unscaledTime - _pressTime);

            var sound = Game.Get().Sounds.Play("Hook", gameObject);
            sound.AudioSource.pitch = 1 - _force;
            return _force;
        }

        public void Release()
        {
            _state = HookState.Pull;
            // Recorded here, but not read anywhere else in this class.
            _hookStartPullDist = Vector3.Distance(transform.position, _camera.position);

            _meshRenderer.enabled = false;
        }

        /// <summary>
        /// True in every state except Pull.
        /// </summary>
        public bool GetStatePress() => _state != HookState.Pull;

        public void StopPress() => Release();

        public void HookDefaulState() => _state = HookState.None;

        /// <summary>
        /// Release runs first, so after a reset the hook is in Pull and Update keeps reeling it
        /// toward the hand.
        /// </summary>
        public void Reset()
        {
            Release();
            _line.enabled = false;
            _armsDrawer.DropSpecialItemHook();
            _movement.EnableRotation();
        }
    }
}
