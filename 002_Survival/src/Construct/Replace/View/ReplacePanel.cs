/*
 * Shows the replace HUD: the cancel, rotate, replace, remove and get-for-replace buttons, an
 * auto-mode switch and a round progress bar. The manager hands over callbacks through Listen, and
 * Unlisten clears them. Show(true) reveals everything at once and cancels any pending HideAll.
 * Show(false) and ShowGetForReplace(false) instead lower the animators' IsShow flags and schedule
 * HideAll after the longer current animation. LateUpdate fills the progress bar from the
 * interactable stored by SetInteractable.
 */
using InteractableInterface;
using InteractableInterface.StandartView;
using Survival.Widgets.UI.Button;
using Survival.Widgets.UI.Button.Interfaces;
using UnityEngine;
using Acme.Gui.Abstractions;
using Survival;
using Survival.Drawers;
using Survival.Widgets;
using System;
using Other;
using Survival.Drag.OpenCellWindow;

namespace Construct.Replace.View
{
    public class ReplacePanel : AbstractPanel
    {
        [SerializeField] private UIAnimatorButton _cancel;
        [SerializeField] private UIAnimatorButton _rotate;
        [SerializeField] private UISimpleButton _replace;
        [SerializeField] private UIAnimatorButton _remove;
        [SerializeField] private UISimpleButton _getForReplace;
        [SerializeField] private Animator _replaceAnimator;
        [SerializeField] private Survival.Widgets.UI.UIRoundProgressBar _progress;
        [SerializeField] private UISwitchButton2 _autoFinderButton;
        
        private Action _onCancel;
        private InteractableComponent _interactable;
        /// <summary>
        /// Fetched in Awake because Show(false) and ShowGetForReplace read its state length to time
        /// HideAll.
        /// </summary>
        private Animator _getButtonAnimator;
        
        private void Awake()
        {
            _getButtonAnimator = _getForReplace.GetComponentObligatory<Animator>();
        }

        public void Listen(Action onCancel, Action onRotate, Action onReplace, Action onRemove, Action onAutoFinder, Action onGetForReplace)
        {
            _onCancel = onCancel;
            _cancel.OnButtonClick.AddListener(onCancel.Do);
            _rotate.OnButtonClick.AddListener(onRotate.Do);
            _replace.OnButtonClick.AddListener(onReplace.Do);
            _remove.OnButtonClick.AddListener(onRemove.Do);
            _autoFinderButton.OnButtonClick.AddListener(onAutoFinder.Do);
            _getForReplace.OnButtonClick.AddListener(onGetForReplace.Do);
            
        }

        /// <summary>
        /// Clears every click listener on the six buttons so a later Listen does not add duplicate
        /// handlers.
        /// </summary>
        public override void Unlisten()
        {
            _onCancel = null;
            _cancel.OnButtonClick.RemoveAllListeners();
            _rotate.OnButtonClick.RemoveAllListeners();
            _replace.OnButtonClick.RemoveAllListeners();
            _remove.OnButtonClick.RemoveAllListeners();
            _autoFinderButton.OnButtonClick.RemoveAllListeners();
            _getForReplace.OnButtonClick.RemoveAllListeners();
        }

        public void HideAll()
        {
            _cancel.Hide();
            _rotate.Hide();
            _replace.Hide();
            _remove.Hide();
            _autoFinderButton.Hide();
            _getForReplace.Hide();
            _progress.Hide();
        }

        /// <summary>
        /// The true branch cancels a pending HideAll so an earlier hide cannot fire after a reshow.
        /// It does not raise the get button's IsShow.
        /// </summary>
        public void Show(bool cond, Action endHide = null)
        {
            if (cond)
            {
                CancelInvoke(nameof(HideAll));
                _cancel.Show();
                _rotate.Show();
                _replace.Show();
                _remove.Show();
                _autoFinderButton.Show();
                _getForReplace.Show();
                _progress.Show();
                _replaceAnimator.SetBool("IsShow", true);
                return;
            }

            _getButtonAnimator.SetBool("IsShow", false);
            _replaceAnimator.SetBool("IsShow", false);
            // Read right after the bool changes, so this is the length of whichever state is
            // playing at that moment. For example, lengths of 0.3 s and 0.5 s hide everything, and
            // call endHide, after 0.5 s.
            var maxTime = _replaceAnimator.GetCurrentAnimatorStateInfo(0).length;
            var maxTimeButton = _getButtonAnimator.GetCurrentAnimatorStateInfo(0).length;
            var maximum = Mathf.Max(maxTime, maxTimeButton);
            Invoke(nameof(HideAll), maximum);
            if (endHide != null)
                this.DelayMethod(maximum, () => endHide());
        }

        public void ShowCancel()
        {
            Show(false);
        }

        /// <summary>
        /// The true branch leaves only cancel and the get button visible and raises only the get
        /// button's animator. The false branch matches Show(false) without an endHide callback.
        /// </summary>
        public void ShowGetForReplace(bool show)
        {
            if (show)
            {
                CancelInvoke(nameof(HideAll));
                _getButtonAnimator.SetBool("IsShow", true);
                _cancel.Show();
                _rotate.Hide();
                _replace.Hide();
                _remove.Hide();
                _autoFinderButton.Hide();
                _progress.Hide();
                return;
            }

            _getButtonAnimator.SetBool("IsShow", false);
            _replaceAnimator.SetBool("IsShow", false);
            var maxTime = _replaceAnimator.GetCurrentAnimatorStateInfo(0).length;
            var maxTimeButton = _getButtonAnimator.GetCurrentAnimatorStateInfo(0).length;
            var time = Mathf.Max(maxTime, maxTimeButton);
            Invoke(nameof(HideAll), time);
        }

        public void ShowIfSelect(bool isSelect)
        {
            Show(isSelect);
        }

        /// <summary>
        /// Scales the button to 1.25 in x and y, waits 0.166 s and scales it back to one.
        /// </summary>
        public void BlinkGetForReplace()
        {
            _getForReplace.gameObject.Animate()
                .Scale(new Vector3(1.25f, 1.25f, 1f), 0.6f, 0.2f)
                .Delay(0.166f)
                .Scale(Vector3.one, 0.9f, 0.2f)
                .Execute();
        }

        /// <summary>
        /// Raises the get button's animator and then shows every control.
        /// </summary>
        public void ShowAll()
        {
            ShowGetForReplace(true);
            Show(true);
        }

        /// <summary>
        /// Unity's bool conversion makes this true when any serialized control is assigned and
        /// alive. It falls to Show(false) only when all of them are missing or destroyed.
        /// </summary>
        public void ShowCustom()
        {
            Show(_cancel || _rotate || _replace || _remove || _autoFinderButton || _getForReplace || _progress);
        }

        public void SetBlinking(bool cond)
        {
            _getForReplace.Blink(cond);
        }

        /// <summary>
        /// Runs only while the bar is active. Progress is duration divided by max as a float, so a
        /// max of 0 gives infinity or NaN.
        /// </summary>
        private void LateUpdate()
        {
            if (!_progress || !_progress.IsActive()) return;
            var process = (float)_interactable.GetInteractableDuration() / _interactable.GetInteractableMax();
            // An exact 1 is held at 0.99 while time remains or the interactable's cond is on. For
            // example, duration 10, max 10 and time 2 shows 0.99.
            if ((float)_interactable.GetInteractableTime() > 0 && process == 1 ||
                _interactable.view.cond.Get() && process == 1)
                process = 0.99f;
            _progress.Progress = process;
        }

        /// <summary>
        /// The interactable resolved from uid is what LateUpdate reads every frame while the bar is
        /// active.
        /// </summary>
        public void SetInteractable(string uid)
        {
            _interactable = uid.Get<InteractableComponent>();
        }

        /// <summary>
        /// Hides everything and then calls ShowAll after delay seconds. Rotate uses 0.5 s and the
        /// removal path uses 0.2 s.
        /// </summary>
        public void StartReload(float delay)
        {
            HideAll();
            this.DelayMethod(delay, () => { ShowAll(); });
        }


        /// <summary>
        /// Only sets the switch's visual state; the flag itself lives in ChangeModeBuilder.
        /// </summary>
        public void SetAutoFinderEnable(bool isAutoModeEnable)
        {
            _autoFinderButton.Set(isAutoModeEnable);
        }
    }
}
