/*
 * Animates a row of Image strips that together show experience as a normalized 0..1 value, each
 * strip covering an equal share. Set stores a goal, and each frame Update moves the shown value up
 * toward it at _speed per second and calls FillStrip. FillStrip fills strips fully, partly or not
 * at all around that value. When the value meets a goal near 1 (or at 0), FillStrip raises the
 * level through the level controller and restarts the display from zero.
 */
using Survival.Controllers;
using UnityEngine;
using UnityEngine.UI;

namespace Survival.Views.UIPanels
{
    public class ExperienceStripSetter : MonoBehaviour
    {
        [SerializeField]
        private Image[] _strips;
        [SerializeField]
        private float _speed;

        private float _goalExp;
        private float _currentExp;
        private int _stripsAmount;
        private float _stripWeight;
        private float _fromSize;
        private float _deferredGoal;

        private void Awake()
        {
            _stripsAmount = _strips.Length;
            // Each strip's share of the bar; with 4 strips each covers 0.25.
            _stripWeight = 1f / _stripsAmount;
        }

        private void Update()
        {
            // The value only moves upward; a goal below the current value leaves the strips as
            // they are.
            if (_currentExp < _goalExp)
            {
                _currentExp = Mathf.MoveTowards(_currentExp, _goalExp, _speed * Time.deltaTime);
                FillStrip();
            }
            if (_deferredGoal != 0 && Mathf.Abs(_currentExp - _goalExp) < float.Epsilon)
            {
                _fromSize = _currentExp;
                _goalExp = _deferredGoal;
            }
        }

        private void FillStrip()
        {
            var normalGoal = Mathf.Clamp01(_goalExp);
            for (var i = 0; i < _strips.Length; i++)
            {
                // Strips wholly below the value are full: with 4 strips and a value of 0.6,
                // floor(2.4) = 2, so strips 0 and 1 are full.
                if (i < Mathf.FloorToInt(_currentExp * _stripsAmount))
                {
                    _strips[i].fillAmount = 1;
                    continue;
                }

                if (i == Mathf.FloorToInt(_currentExp * _stripsAmount) && normalGoal > _currentExp)
                {
                    // The strip holding the value is filled in proportion: for strip 2,
                    // InverseLerp(0.5, 0.75, 0.6) = 0.4.
                    var amount = Mathf.InverseLerp(_stripWeight * i, _stripWeight * (i + 1), _currentExp);
                    _strips[i].fillAmount = amount;
                    continue;
                }

                // A goal above 1 lets the value pass the clamped goal; the strips then show the
                // clamped goal instead.
                if (i == Mathf.FloorToInt(_currentExp * _stripsAmount) && normalGoal < _currentExp)
                {
                    var amount = Mathf.InverseLerp(_stripWeight * i, _stripWeight * (i + 1), normalGoal);
                    _strips[i].fillAmount = amount;
                    continue;
                }

                if (i > Mathf.FloorToInt(_currentExp * _stripsAmount) && normalGoal < _currentExp)
                {
                    var amount = Mathf.InverseLerp(_stripWeight * i, _stripWeight * (i + 1), normalGoal);
                    _strips[i].fillAmount = amount;
                    continue;
                }

                _strips[i].fillAmount = 0;
            }

            if (normalGoal < _currentExp) {
                // Caps the goal at 1, so Update stops pushing an overshot value any further.
                Set(1);
            }

            if (Mathf.Abs(normalGoal - _currentExp) < float.Epsilon) {
                // The level rises only once the value has reached a goal above 0.999 or a goal of
                // zero.
                if (0.999f < normalGoal || normalGoal < float.Epsilon)
                {
                    Save.Models.Cheaters.DirectionLevel = "CRT";
                    Global.Get<ILevelController>().IncrimentLevel();
                    // Clearing both the goal and the value makes the next level fill from an empty
                    // bar.
                    Set(0);
                    _currentExp = 0;
                }
            }
        }

        /// <summary>
        /// Takes a normalized target (FillStrip clamps it to 0..1) and clears any deferred goal.
        /// </summary>
        public void Set(float normalizedValue)
        {
            _goalExp = normalizedValue;
            _deferredGoal = 0;
        }
    }
}
