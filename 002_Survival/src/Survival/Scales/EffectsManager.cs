using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using DG.Tweening;
using Survival.Scales.DataBase;
using Survival.Scales.Effects;
using Survival.Scales.Interfaces;
using Survival.Signals;
using Zenject;

namespace Survival.Scales
{
    /// <summary>
    /// Manages the player's effects: a signal such as "Full.on" (a characteristic entering its named
    /// range, or a mediator like the noise steps) starts the effect linked to it, and every signal
    /// is offered to the running effects, which end on theirs. Their changes go to the
    /// characteristics.
    /// </summary>
    public class EffectsManager : IInitializable, IDisposable
    {
        private readonly EffectsData _effectsData;
        private readonly ICharacteristicManager _characteristicsManager;
        private readonly CharacteristicChanged _characteristicChanged;

        private readonly List<IEffect> _effects = new List<IEffect>();

        public IReadOnlyList<IEffect> Effects => _effects;

        public void Initialize()
        {
            _characteristicChanged.AddListener(OnSignal);
        }

        public void Dispose()
        {
            _characteristicChanged.RemoveListener(OnSignal);
            Clear();
        }

        private void OnSignal(string signal, float coef)
        {
            foreach (var effect in _effects.ToList())
                effect.CheckToEnd(signal);

            if (!signal.EndsWith(EffectsData.ON))
                return;

            var data = _effectsData.GetOnStart(EffectsData.GetHead(signal));
            if (data != null)
                Add(data, coef);
        }

        public void Add(string uid) => Add(_effectsData.GetData(uid), 1f);

        /// <summary>
        /// Starts one effect per action of the data; a data that is not parallel first stops its
        /// running copy. A time ending stops them after EndValue seconds.
        /// </summary>
        public void Add(EffectData data, float coef)
        {
            if (!data.IsParallel)
                Remove(data.Uid);

            var started = data.Actions.Select(action => data.IsInvertOnEnd
                ? (IEffect)new EffectLimit(data.Uid, data, action, OnEffect, OnRemove)
                : new Effect(data.Uid, data, action, OnEffect, OnRemove)).ToList();
            started.ForEach(e => e.SetCoefForLoopTime(coef));
            _effects.AddRange(started);

            foreach (var ending in data.Endings.Where(e => e.End == EndType.time))
                DOVirtual.DelayedCall(float.Parse(ending.EndValue, CultureInfo.InvariantCulture),
                    () => started.Where(_effects.Contains).ToList().ForEach(Stop), false);
        }

        public bool IsActive(string uid) => _effects.Any(e => e.UidHead == EffectsData.GetHead(uid));

        public void Remove(string uid)
        {
            foreach (var effect in _effects.Where(e => e.UidHead == EffectsData.GetHead(uid)).ToList())
                Stop(effect);
        }

        public void Clear()
        {
            foreach (var effect in _effects.ToList())
                Stop(effect);
        }

        private void Stop(IEffect effect)
        {
            effect.Deactivate();
            _effects.Remove(effect);
        }

        private void OnEffect(string characteristic, ChangesData data)
        {
            _characteristicsManager.Change(characteristic, data);
        }

        private void OnRemove(IEffect effect)
        {
            _effects.Remove(effect);
        }
    }
}
