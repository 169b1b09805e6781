/*
 * Shows one status hint box, chosen by direction and by whether there is a header, at the data's
 * point. It sizes the box, waits for a press unless told not to, then plays the close animation
 * and calls the close callbacks. Show stores the data and starts Begin, which runs
 * UpdateInterfaceTreeNow, Resize, Wait and Close in that order; each step reads the shared _data
 * and _currentHints. Reset clears the End and Close flags on the view's animator and each hint's
 * animator, and Close sets End.
 */
using Acme.Localization.Controllers;
using Survival.Signals;
using Survival.Views.HintStatus.Data;
using Survival.Views.HintStatus.Types;
using Survival.Views.HintStatus.View;
using Survival.Views.UIView;
using System;
using System.Collections;
using UnityEngine;
using DefaultNamespace;
using Zenject;

namespace Survival.Views.HintStatus
{
    public class HintStatusView : SlidingWindowPrefab, IHintStatusView
    {
        /// <summary>
        /// Headed hint boxes indexed by direction: 0 above, 1 left, 2 under, 3 right. The
        /// headerless set uses the same order, so each set needs four entries.
        /// </summary>
        [SerializeField] private HintStatusObject[] _hints;
        [SerializeField] private HintStatusObject[] _hintsWithoutHeader;
        [Inject] private LocalizationManager _localization;
        [SerializeField] private Animator animator;
        /// <summary>
        /// Normalized time of the view animator's state that Close waits to reach before calling
        /// back; 1 means one full pass of the state.
        /// </summary>
        [SerializeField] private float closeTimeAnimation;

        public event Action OnClose;

        private HintStatusObject[] _currentHints;
        private bool _isDestroyed;
        private Animator _animator;
        private Action _close;
        private int _direction;
        /// <summary>
        /// Set while Wait waits for a press. Update can clear it when the hint carries a
        /// MaterialButton.
        /// </summary>
        private bool _isWait;
        private bool _isNoCloseByPress;
        private HintStatusData _data;

        public override GameObject GameObject
        {
            // The first headed hint stands for this window's object.
            get { return _hints[0].gameObject; }
        }

        public override void Show()
        {
            // Shows a fixed test key to the left at (-50, -50).
            var data = new HintStatusData
            {
                LocalKey = "kay_survival_hint_status_message_test",
                Direction = HintDirection.Left,
                Point = new Vector3(-50, -50)
            };

            Show(data);
        }

        public virtual void Show(HintStatusData data)
        {
            base.Show();

            _data = data;

            // Only the chosen hint is activated and kept; the others keep whatever active state
            // they had.
            _currentHints = ShowRightHint(data.Direction, data.WithHeader);
            _close = data.OnClose;
            _isNoCloseByPress = data.IsNoCloseByPress;

            StartCoroutine(Begin());
        }

        private HintStatusObject[] ShowRightHint(HintDirection direction, bool withHeader)
        {
            var hints = withHeader ? _hints : _hintsWithoutHeader;
            HintStatusObject hint;

            switch (direction)
            {
                case HintDirection.Above:
                    hint = hints[0];
                    break;
                case HintDirection.Left:
                    hint = hints[1];
                    break;
                case HintDirection.Under:
                    hint = hints[2];
                    break;
                case HintDirection.Right:
                    hint = hints[3];
                    break;
                default:
                    // An unknown direction leaves no current hint.
                    Debug.LogError("HintDirection not valid");
                    return null;
            }

            // Wrapped in an array because the rest of the view loops over _currentHints.
            var arr = new[] {hint};
            hint.SetActive(true);
            return arr;
        }

        private IEnumerator UpdateInterfaceTreeNow()
        {
            // Placement is spread over four frames. After one frame the point may move, after the
            // next the chosen hint is activated again, and after two more each current hint is
            // filled and placed.
            yield return null;

            var item = _data as HintData;

            // For HintData bound to an item, the hint points 30 units below the item's anchored
            // position.
            if (item != null && item.Item != null)
            {
                var rect = item.Item.GetComponent<RectTransform>();
                _data.Point = new Vector2(rect.anchoredPosition.x, rect.anchoredPosition.y - 30);
            }

            yield return null;
            // Activates the same hint again; the returned array is not kept.
            ShowRightHint(_data.Direction, _data.WithHeader);

            yield return null;
            yield return null;
            if (_currentHints != null)
                foreach (var hint in _currentHints)
                {
                    if (hint == null)
                        continue;

                    hint.SetData(_data);

                    // Both the local position and the anchored position are set to the point.
                    hint.transform.localPosition = _data.Point;
                    var canvasRectTransform = GetComponentInParent<Canvas>().GetComponent<RectTransform>();
                    var hintRect = hint.gameObject.GetComponent<RectTransform>();
                    hintRect.anchoredPosition = _data.Point;
                    Debug.LogError(hintRect.anchoredPosition);

                    var anchorPos = canvasRectTransform.position;
                    anchorPos.x = anchorPos.x > hintRect.localScale.x ? hintRect.localScale.x : anchorPos.x;
                    anchorPos.y = anchorPos.y > hintRect.localScale.y ? hintRect.localScale.y : anchorPos.y;
                    hintRect.anchoredPosition = _data.Point;
                    Debug.Log(hintRect.anchoredPosition);
                }
        }

        /// <summary>
        /// An empty or null header selects the headerless set.
        /// </summary>
        public void Show(HintViewType viewType, string header, string text, Vector2 point, HintDirection direction, Action onClose = null, bool noCloseByPress = false)
        {
            Show(new HintStatusData
            {
                Header = header,
                Text = text,
                Point = point,
                Direction = direction,
                WithHeader = !string.IsNullOrEmpty(header),
                OnClose = onClose,
                IsNoCloseByPress = noCloseByPress
            });
        }

        /// <summary>
        /// Starts the close sequence at once, without waiting for a press.
        /// </summary>
        public void Unshow()
        {
            StartCoroutine(Close());
        }

        /// <summary>
        /// Clears End and Close on the view's animator and on each current hint's animator before a
        /// new show.
        /// </summary>
        protected void Reset()
        {
            GetAnimator();

            _animator.SetBool(AnimatorParameters.End, false);
            _animator.SetBool(AnimatorParameters.Close, false);

            if (_currentHints == null) return;

            for (var i = 0; i < _currentHints.Length; i++)
            {
                var currentHint = _currentHints[i];

                if (currentHint == null)
                    continue;

                var animator = currentHint.GetAnimator();

                if (animator == null)
                    continue;

                animator.SetBool(AnimatorParameters.End, false);
                animator.SetBool(AnimatorParameters.Close, false);
            }
        }

        private IEnumerator Begin()
        {
            Reset();

            yield return StartCoroutine(UpdateInterfaceTreeNow());
            // Runs after SetData has filled the hints, so sizes come from the new text.
            Resize();
            yield return StartCoroutine(Wait());
            yield return StartCoroutine(Close());
        }

        private void Resize()
        {
            foreach (var hint in _currentHints)
            {
                if (hint == null)
                    continue;

                hint.Resize();
            }
        }

        private IEnumerator Wait()
        {
            // A hint that a press must not close goes straight on to Close.
            if (_isNoCloseByPress)
                yield break;

            _isWait = true;

            // Any held left mouse button, anywhere on screen, ends the wait.
            while (!Input.GetMouseButton(0))
                yield return null;

            _isWait = false;
        }

        private IEnumerator Close()
        {
            GetAnimator();

            // Setting End on the view's animator and each hint's animator starts their closing
            // animations.
            _animator.SetBool(AnimatorParameters.End, true);

            if (_isDestroyed)
                yield break;

            if (_currentHints != null)
                for (var i = 0; i < _currentHints.Length; i++)
                {
                    var currentHint = _currentHints[i];

                    if (currentHint == null)
                        continue;

                    var animator = currentHint.GetAnimator();

                    if (animator == null)
                        continue;

                    animator.SetBool(AnimatorParameters.End, true);
                }

            // Wait all animations
            while (Math.Abs(_animator.GetCurrentAnimatorStateInfo(0).normalizedTime - 0) < closeTimeAnimation)
                yield return null;

            // Checked again after the wait, so no callback fires on a view destroyed meanwhile.
            if (_isDestroyed)
                yield break;

            // The data's callback runs before the event.
            _close?.Invoke();
            OnClose?.Invoke();
        }

        private void GetAnimator()
        {
            // Copies the serialized animator on first use.
            if (_animator == null)
                _animator = animator;
        }

        private void Update()
        {
            if (_isWait)
            {
                // If click on hint status
                var go = _currentHints[0].gameObject;

                // Only the first current hint is checked.
                if (go == null)
                    return;

                MaterialButton btn;
                if (go.TryGetComponent(out btn))
                {
                    // A mouse press while the hint carries a MaterialButton also ends the waiting
                    // state.
                    if (Input.GetMouseButtonDown(0))
                        _isWait = false;
                }
            }
        }

        private void OnDestroy()
        {
            _isDestroyed = true;
        }

        /// <summary>
        /// Puts the shown hint back on its point, for a window that moves to call each frame.
        /// </summary>
        public void UpdateHintPosition()
        {
            // Does nothing before Show has set the data and hints.
            if (_currentHints == null || _data == null) return;
            foreach (var hint in _currentHints)
                if (hint != null)
                    hint.transform.localPosition = _data.Point;
        }

        public HintStatusView()
        {
        }

        /// <summary>
        /// A hint made in code beside a target (a window's close button), telling the key that closes
        /// it; its data are those Show would take. It closes with Unshow.
        /// </summary>
        public HintStatusView(UsabilityProxy proxy, GameObject target, string key, Vector2 anchoredPositionDelta, Action onClose)
        {
            animator = new Animator();
            _data = new HintStatusData { LocalKey = key, Point = (Vector2)target.transform.localPosition + anchoredPositionDelta, Direction = HintDirection.Under, IsNoCloseByPress = true, OnClose = onClose };
        }

        /// <summary>
        /// Re-enables Update and the view's other per-frame calls.
        /// </summary>
        public void Enable() => enabled = true;
    }
}
