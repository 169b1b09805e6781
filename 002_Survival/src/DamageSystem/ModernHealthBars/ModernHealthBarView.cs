/*
 * A world-space health bar window that shows a name, main fill lines set directly from normalized
 * health, and second fill lines animated with DOTween. Each second-line update grows the bar's
 * scale slightly, up to 2 on the x axis. Update shrinks the scale back toward 1.2 while
 * _newSecondHp is nonzero. Unlisten sets _newSecondHp to 0, which stops that shrinking.
 */
using System.Collections.Generic;
using Acme.Extensions;
using Acme.Gui.Abstractions;
using DefaultNamespace.Noise.Helper;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

namespace DamageSystem.ModernHealthBars
{
    public class ModernHealthBarView : AbstractWindowPrefab
    {
        [SerializeField] private Text _nameText;
        [SerializeField] private List<FillLine> _lines;
        [SerializeField] private List<FillLine> _secondLines;
        /// <summary>
        /// Multiplies the tween duration in ShowSecondLine.
        /// </summary>
        [SerializeField] private float _secondLineSpeed;

        private string _lastUid;
        private float _lastSecondHp;
        private float _newSecondHp;

        public override void Unlisten()
        {
            base.Unlisten();
            _newSecondHp = 0;
        }

        public void Set(string name, float hpNormalize)
        {
            _nameText?.SetTextIfNotEmpty(name);
            foreach (var modernHealthBar in _lines)
            {
                modernHealthBar.ShowFill(hpNormalize);
            }
        }

        public void ShowSecondLine(string uid, float hpNormalize)
        {
            // On a new target uid, every second line is emptied, so the previous target's fill
            // does not carry over.
            if (_lastUid != uid)
            {
                foreach (var modernHealthBar in _secondLines)
                {
                    modernHealthBar.ShowFill(0);
                }
            }

            _lastUid = uid;
            var scale = transform.localScale;
            for (var i = 0; i < _secondLines.Count; i++)
            {
                // Acts only on the first line whose IsShowed is false for this value, and the
                // break limits each call to one tween and one scale step.
                if (_secondLines[i].IsShowed(hpNormalize)) continue;
                // Animates from 0.05 below the value up to the value. With hp 0.55 and a speed of
                // 2, it goes from 0.5 to 0.55 over 1 second.
                DOTween.To(SetSecondLine,
                    hpNormalize - 0.05f,
                    hpNormalize,
                    (hpNormalize - 0.05f - 0) * _secondLineSpeed);
                // Each call grows every axis by 0.005 until x reaches 2.
                if (scale.x < 2f)
                {
                    scale.x += 0.005f;
                    scale.y += 0.005f;
                    scale.z += 0.005f;
                    transform.localScale = scale;
                }

                break;
            }
        }

        private void SetSecondLine(float hp)
        {
            // Fills each second line whose IsShowed is false for the current tween value.
            foreach (var item in _secondLines)
            {
                if (item.IsShowed(hp)) continue;
                item.ShowFill(hp);
            }
        }

        private void Update()
        {
            if (_newSecondHp != 0)
            {
                UpdateSecondLine();
            }
        }

        private void UpdateSecondLine()
        {
            var scale = transform.localScale;

            // Each frame removes 0.001 per axis, stopping once x is 1.2 or less.
            if (scale.x > 1.2f)
            {
                scale.x -= 0.001f;
                scale.y -= 0.001f;
                scale.z -= 0.001f;
                transform.localScale = scale;
            }
        }

        public void SetPosition(Vector3 newPosition)
        {
            transform.position = newPosition;
        }
    }
}
