/*
 * Panel that draws the noise and anxiety bars from FillLine lists and drives two Animators: one
 * shows and hides the panel, the other handles blink and popping. Show checks IsShowing and the
 * animator's current state so that repeated requests do not retrigger transitions. The arrow and
 * blink methods flip game objects and animator booleans.
 */
using System.Collections.Generic;
using Acme.Gui.Abstractions;
using DefaultNamespace.Noise.Helper;
using UnityEngine;
using UnityEngine.UI;

namespace DefaultNamespace.Noise.Indicator
{
    public partial class NoiseIndicatorView : AbstractPanel
    {
        /// <summary>
        /// Every line in a list receives the same normalized value through FillLines.
        /// </summary>
        [SerializeField] private List<FillLine> _noiseLines;
        [SerializeField] private List<FillLine> _anxietyLines;
        [SerializeField] private List<GameObject> _arrows;
        [SerializeField] private Animator _showAnimator;
        [SerializeField] private Animator _chunyaBlink;

        /// <summary>
        /// Last blink state sent, so repeated calls skip SetBool.
        /// </summary>
        private bool _isChunyaBlink = false;
        
        
        public void ShowNoise(float normalize)
        {
            FillLines(_noiseLines, normalize);
        }

        public void ShowAnxiety(float normalize)
        {
            FillLines(_anxietyLines, normalize);
        }

        /// <summary>
        /// Declared with new, so it hides AbstractPanel.Show; calls made through an AbstractPanel
        /// reference reach the base method instead.
        /// </summary>
        public new void Show(bool isShow)
        {
            // Nothing happens when the requested state already equals IsShowing.
            bool isNeedShow = isShow != IsShowing;
            if (isNeedShow == false) return;

            // State of layer 0, checked so that a trigger is not sent into the animation already
            // playing.
            AnimatorStateInfo stateInfo = _showAnimator.GetCurrentAnimatorStateInfo(0);
            Debug.Log($"Show isShowing = {_showAnimator.GetBool(ConstAnimation.Show)} " +
                      $"IsName({Animate.Show.ToString()}) = {stateInfo.IsName(Animate.Show.ToString())}" +
                      $"IsName({Animate.Hide.ToString()}) = {stateInfo.IsName(Animate.Hide.ToString())}");

            // If isShow is true and layer 0 is already in Show, neither branch runs, yet IsShowing
            // still becomes true below.
            bool isCanShow = isShow && stateInfo.IsName(Animate.Show.ToString()) == false;
            bool isCanHide = isShow == false && stateInfo.IsName(Animate.Hide.ToString()) == false;

            Debug.Log($"Show isCanShow({isCanShow}) = isShow({isShow}) " +
                      $"&& IsName({Animate.Show.ToString()}) = {stateInfo.IsName(Animate.Show.ToString())}");
            
            Debug.Log($"Show isCanHide({isCanHide}) = isShow({isShow}) == false " +
                      $"&& IsName({Animate.Show.ToString()}) = {stateInfo.IsName(Animate.Show.ToString())}");
            
            // Show and Hide are set as opposite booleans so only one transition condition is
            // active.
            if (isCanShow)
            {
                 _showAnimator.SetBool(ConstAnimation.Show, true);
                 _showAnimator.SetBool(ConstAnimation.Hide, false);
            }
            else if (isCanHide)
            {
                _showAnimator.SetBool(ConstAnimation.Hide,true);
                _showAnimator.SetBool(ConstAnimation.Show, false);
            }
            
            // Updated even when neither branch fired.
            IsShowing = isShow;
        }

        public void ShowArrows(bool isShow)
        {
            _arrows.ForEach(x => x.SetActive(isShow));
        }

        public void ShowChunyaBlink(bool isShow)
        {
            // Equal requests are ignored, so the animator sees only changes.
            if (isShow == _isChunyaBlink) return;

            _isChunyaBlink = isShow;
            
            const string name = "Blinky";

            if (isShow)
            {
                _chunyaBlink.SetBool(name, true);
            }
            else
            {
                _chunyaBlink.SetBool(name, false);
            }
        }

        public void ShowEndAnimation(bool isShow)
        {
            // A false request does nothing; Popping is only ever set to true here.
            if (isShow == false) return;
            
            AnimatorStateInfo stateInfo = _chunyaBlink.GetCurrentAnimatorStateInfo(0);

            // Skipped while layer 0 of the blink animator is already in the Popping state.
            bool isCanShow = isShow && stateInfo.IsName(Animate.Popping.ToString()) == false;

            if (isCanShow)
            {
                _chunyaBlink.SetBool(ConstAnimation.Popping, true);
            }
        }
    }
}
