/*
 * Runs one effect action as repeating DOTween passes, the same way Effect does, but can flip its
 * change when it ends. When a listed ending signal arrives and both the effect's IsInvertOnEnd and
 * the action's IsInvert are set, the current pass is killed, the change data is inverted, a new
 * pass starts, and CheckToEnd reports true. Otherwise the effect just stops and reports false.
 */
using System;
using System.Collections.Generic;
using DG.Tweening;
using Survival.Scales.DataBase;
using Survival.Scales.Interfaces;

namespace Survival.Scales.Effects
{
    public class EffectLimit : IEffect
    {
        public string UidHead { get; private set; }

        private bool _ignoreUnityTimeScale;
        private List<string> _signalsToEnd;
        private string _uid;
        private int _loopTime;
        private Tween _tween;
        private Action<string, ChangesData> _onEffect;
        private Action<IEffect> _doRemove;
        private string _caracteristicUid;
        private ChangesData _changesData;
        private bool _isInvertOnEnd;
        private bool _isKilled;
        private bool _isRealTime;
        private float _coefForLoopTime;

        /// <summary>
        /// One action of an effect: its change runs on the action's characteristic, pass after pass,
        /// from the start.
        /// </summary>
        public EffectLimit(string uid, EffectData data, EffectActionData action, Action<string, ChangesData> onEffect,
            Action<IEffect> doRemove)
        {
            _uid = uid;
            UidHead = EffectsData.GetHead(uid);
            _caracteristicUid = action.Characteristic;
            _changesData = new ChangesData
            {
                Source = uid, Type = action.Type, Goal = action.Goal, Value = action.Value,
                Interval = action.RepeatTime, IsInvert = action.IsInvertOnEnd
            };
            _loopTime = data.LoopTime;
            _isInvertOnEnd = data.IsInvertOnEnd;
            _isRealTime = data.IsRealTime || action.IsRealTime;
            _ignoreUnityTimeScale = data.IgnoreUnityTimeScale;
            _onEffect = onEffect;
            _doRemove = doRemove;
            InitEnding(data.Endings);
            StartLoop();
        }


        /// <summary>
        /// CheckToEnd has already set the loop count to 0, so after inverting, the change repeats
        /// pass after pass and never reaches the removal through _doRemove.
        /// </summary>
        private void ActInvert()
        {
            _tween.Kill();
            _changesData.Invert();
            InitTween();
        }

        private void StartLoop()
        {
            InitTween();
        }

        private void Act()
        {
            // A count of 1 ends with one full report and removal, 0 reports the full change after
            // every pass and restarts, and any other count starts the next pass and drops by one,
            // so 2 gives two passes.
            if (_loopTime == 1)
            {
                _onEffect(_caracteristicUid, _changesData);
                _tween = null;
                _doRemove(this);
                return;
            }

            if (_loopTime == 0)
                _onEffect(_caracteristicUid, _changesData);

            InitTween();
            if (_loopTime != 0)
                _loopTime--;
        }

        private void InitTween()
        {
            if (_changesData.IsPercent)
            {
                // For a percent change of 20, the factor runs from 1 to 1.2 over the action's
                // RepeatTime; a flat change runs from 0 to Value.
                _tween = DOVirtual.Float(1f, 1f + (_changesData.Value / 100f), _changesData.Interval,
                                  delegate(float v) { _onEffect(_caracteristicUid, v * _changesData); })
                              .OnComplete(Act)
                              .SetUpdate(_ignoreUnityTimeScale);
            }
            else
            {
                _tween = DOVirtual.Float(0f, _changesData.Value, _changesData.Interval,
                                  delegate(float v) { _onEffect(_caracteristicUid, v * _changesData); })
                              .OnComplete(Act)
                              .SetUpdate(_ignoreUnityTimeScale);
            }
        }

        private void InitEnding(List<EndEffect> endings)
        {
            if (endings == null || endings.Count == 0)
                return;

            // A single ending's Signals list is shared as it stands, while several endings are
            // merged into a new list.
            _signalsToEnd = endings.Count == 1
                ? endings[0].Signals
                : new List<string>();

            if (endings.Count != 1)
                endings.ForEach(data => _signalsToEnd.AddRange(data.Signals));
        }

        public bool CheckToEnd(string signal)
        {
            if (_isKilled || _signalsToEnd == null || !_signalsToEnd.Contains(signal))
                return false;

            _loopTime = 0;
            _tween.Kill();

            // The invert branch leaves _isKilled false, so a later listed signal is handled again.
            if (_isInvertOnEnd && _changesData.IsInvert)
            {
                ActInvert();
                return true;
            }

            _isKilled = true;
            return false;
        }

        public void Deactivate()
        {
            _isKilled = true;
            _tween.Kill();
        }

        public bool IsRealTime() => _isRealTime;

        public void SetCoefForLoopTime(float coef)
        {
            _coefForLoopTime = coef;
        }
    }
}
