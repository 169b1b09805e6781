/*
 * Shows a craft button in an active or inactive look, lets clicks through only when it is active
 * and not blocked, and plays a one-shot craft animation. AnimateCraft restarts the animator, and a
 * coroutine waits for the clip's length before calling OnAnimationDone. OnAnimationDone calls the
 * craft-start callback given to Listen if IsBlock is still set. A non-null _actionDone marks an
 * animation as running.
 */
using System;
using System.Collections;
using Survival.Widgets.UI.Button;
using UnityEngine;
using UnityEngine.UI;

namespace Survival.Widgets.Craft
{
    public class UICraftButton : UISimpleButton
    {
        [SerializeField] private Animator _anim;

        [SerializeField] private Sprite _active;
        [SerializeField] private Sprite _deactive;

        [SerializeField] private Image _image;
        [SerializeField] private Text _label;

        [SerializeField] private Color _activeColor;
        [SerializeField] private Color _inactiveColor;

        private Action _actionDone;

        public bool Playing { get; private set; }
        private bool _isActive;

        private Action _onCraftStart;

        public void Activate()
        {
            _isActive = true;

            // Saving IsBlock here and restoring it afterwards keeps the blocked state unchanged,
            // whatever setting interactable does in the base class.
            var isBlock = IsBlock;

            interactable = true;
            _image.sprite = _active;
            _label.color = _activeColor;

            IsBlock = isBlock;
        }

        public void Deactivate()
        {
            _isActive = false;

            var isBlock = IsBlock;

            interactable = false;
            _image.sprite = _deactive;
            _label.color = _inactiveColor;

            IsBlock = isBlock;
        }

        public void Listen(Action onCraftStart, Action onClick)
        {
            _onCraftStart = onCraftStart;

            // Clicks registered this way are dropped while the button is inactive or blocked; Init
            // registers its action without this filter.
            Listen(() =>
            {
                if (!_isActive)
                    return;

                if (IsBlock)
                    return;
                
                onClick?.Invoke();
            });
        }

        public override void Unlisten()
        {
        }

        public void AnimateCraft()
        {
            // A second call while an animation is running is ignored until OnAnimationDone clears
            // the field.
            if (_actionDone != null)
                return;

            _actionDone = OnAnimationDone;

            Playing = true;

            _anim.Play(0, 0, 0f);
            StartCoroutine(WaitAnimationDone());
        }

        private IEnumerator WaitAnimationDone()
        {
            // Waiting one frame lets the animator enter the restarted state before its length is
            // read.
            yield return null;
            yield return new WaitForSeconds(_anim.GetCurrentAnimatorStateInfo(0).length);
            _actionDone?.Invoke();
        }

        private void OnAnimationDone()
        {
            if (IsBlock)
                _onCraftStart?.Invoke();

            _actionDone = null;
            Playing = false;
        }

        public void Init(Action onClick) => Listen(onClick);

        /// <summary>
        /// A craft that started plays the craft animation.
        /// </summary>
        public void SetCraftStatus(bool crafted)
        {
            if (crafted)
                AnimateCraft();
        }
    }
}
