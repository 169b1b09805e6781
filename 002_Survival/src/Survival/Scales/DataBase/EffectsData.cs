/*
 * Keeps the effect definitions of a Unity asset and answers lookups on them. A private working
 * copy is built once, on the first GetRealTimeEffects call. From then on, the lookups that read
 * _realEffects and the edits ChangeEffectOnCoef makes go to that copy, while GetOnStart, GetArmor
 * and GetWindowView keep reading the serialized list. Before the copy exists, _realEffects is the
 * serialized list itself.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Survival.Data;
using Survival.Helpers;
using Survival.Models;
using UnityEngine;

namespace Survival.Scales.DataBase
{
    [CreateAssetMenu(fileName = "EffectsData", menuName = CreatorMenuTypes.EFFECT.NAME)]
    public class EffectsData : DownloadableScriptableObject
    {
        /// <summary>
        /// Uid suffixes for an effect's start and end records; GetOnStart builds the same ".on"
        /// suffix as a literal.
        /// </summary>
        public const string ON = ".on";
        public const string OFF = ".off";

        [SerializeField] private List<EffectData> _effects;

        [NonSerialized] private List<EffectData> _copyEffects;

        private List<EffectData> _realEffects => _copyEffects ?? _effects;


        private void CreateCopy()
        {
            // Dotted uids such as "x.on" are left out of the copy; the serialized list is kept
            // whole.
            var source = new List<EffectData>(_realEffects);
            source.RemoveAll(e => e.Uid.Split('.').Length != 1);

            _copyEffects = new List<EffectData>();

            source.ForEach(e =>
            {
                // Records whose Value is 0 are dropped too. Each kept record gets new lists of
                // cloned actions, skill infos, views, endings and coefficients, so later edits
                // stay off the asset, and these Select calls throw if any of those lists is null.
                // Value is not among the copied fields, so a copy keeps EffectData's default for
                // it.
                if (e.Value != 0)
                    _copyEffects.Add(new EffectData
                    {
                        IsInvertOnEnd = e.IsInvertOnEnd,
                        IgnoreUnityTimeScale = e.IgnoreUnityTimeScale,
                        ScaleType = e.ScaleType,
                        Actions = e.Actions.Select(a => a.Clone()).ToList(),
                        IfSkillInfo = e.IfSkillInfo.Select(i => i.Clone()).ToList(),
                        Uid = e.Uid,
                        Icon = e.Icon,
                        Bold = e.Bold,
                        LoopTime = e.LoopTime,
                        NameStr = e.NameStr,
                        WindowsView = e.WindowsView.Select(w => w.Clone()).ToList(),
                        Endings = e.Endings.Select(c => c.Clone()).ToList(),
                        IsReal = e.IsReal,
                        IsRealTime = e.IsRealTime,
                        Coefficients = e.Coefficients.Select(c => c.Copy()).ToList()
                    });
            });
        }

        public List<EffectData> GetRealTimeEffects()
        {
            if (_copyEffects == null)
                CreateCopy();

            // The list is new, but its entries are the copy's own records.
            return _copyEffects.Where(e => e.IsRealTime).ToList();
        }

        public List<EffectData> GetAffectingOnCharacteristic(string characteristic)
        {
            return _realEffects
                  .Where(e => e.Actions.Any(a => a.Characteristic == characteristic))
                  .ToList();
        }

        public EffectData GetOnStart(string uid)
        {
            return _effects.FirstOrDefault(e => e.Uid == uid + ".on");
        }

        public void ChangeEffectOnCoef(string uid, float coef)
        {
            // Picks the first coefficient band with MinCoef < coef <= MaxCoef: with a band from
            // 0.5 to 1, coef 1 matches and coef 0.5 does not. With no match, the effect stays
            // unchanged.
            var data = GetData(uid).Coefficients.FirstOrDefault(c =>
            {
                if (c.MinCoef < coef)
                    return c.MaxCoef >= coef;

                return false;
            });

            if (data == null)
                return;

            var list = GetData(uid).Actions.ToList();

            list.ForEach(a =>
            {
                var effect = _realEffects.First((EffectData e) => e.Uid == uid);
                var action = effect.Actions.First(u => u == a);

                // Retargets each action to the band's OnUid for the characteristic it points at
                // now. First throws when the band has no entry for that characteristic, and a
                // second call looks up the already retargeted characteristic.
                var coefEffect = data.Effects.First(e => e.ChangedUid == a.Characteristic);

                action.Characteristic = coefEffect.OnUid;
                action.IfScale = coefEffect.IfScale;
            });

            // Every window view of the effect takes the band's name, description and value, the
            // value as text.
            this.GetData(uid).WindowsView.ForEach(v =>
            {
                v.DescriptionUid = data.DescriptionUid;
                v.NameUid = data.NameUid;
                v.Value = data.Value.ToString();
            });
        }

        public EffectData GetData(string uid)
        {
            return _realEffects.First(e => e.Uid == uid);
        }

        /// <summary>
        /// Reads only the serialized list. An unknown uid gives 0, no coefficients give Value
        /// alone, and Value 3 with a first coefficient of 2 gives 6.
        /// </summary>
        public int GetArmor(string uid)
        {
            var effectData = _effects.FirstOrDefault(e => e.Uid == uid);

            if (effectData == null)
                return 0;

            if (effectData.Coefficients == null || effectData.Coefficients.Count == 0)
                return effectData.Value;

            return effectData.Value * effectData.Coefficients[0].Value;
        }

        public List<WindowView> GetWindowView(string uid)
        {
            // First throws when uid is missing. The own views go into a new list, so adding linked
            // views leaves the effect's list alone; for "bleed", the views of "bleed.on" and
            // "bleed.off" join them, and all are sorted by ascending Priority.
            var windowViews = this._effects.First(x => x.Uid == uid).WindowsView.ToList();

            var linkedList = this._effects
                                .Where(e => e.Uid.Split('.')[0] == uid.Split('.')[0] && e.Uid != uid)
                                .ToList();

            linkedList.ForEach(e => windowViews.AddRange(e.WindowsView));

            windowViews.Sort((a, b) => a.Priority - b.Priority);

            return windowViews;
        }

        /// <summary>
        /// "bleed.on" gives "bleed"; a uid without a dot comes back whole.
        /// </summary>
        public static string GetHead(string uid) =>
            uid.Split('.')[0];

        /// <summary>
        /// The window views of the uid's effects (its own and those sharing its head) on that scale;
        /// none when it has none.
        /// </summary>
        public List<WindowView> GetEffectsFor(string uid, string scaleType) =>
            _realEffects.Where(e => e.Uid.Split('.')[0] == uid.Split('.')[0] && e.ScaleType == scaleType)
                .SelectMany(e => e.WindowsView).OrderBy(v => v.Priority).ToList();

        /// <summary>
        /// Every effect by its uid.
        /// </summary>
        public IEnumerable<KeyValuePair<string, EffectData>> All =>
            _realEffects.Select(e => new KeyValuePair<string, EffectData>(e.Uid, e));

        /// <summary>
        /// What each consumable of the item database gives: its OnConsume ("Hp" health, "Energy" food,
        /// "Water" thirst) and the actions of the effects named after it; the records giving the pair's
        /// first characteristic, weighed against its second.
        /// </summary>
        public List<EffectData> EffectItems((string characteristic, string target) pair) =>
            Things.Models.Items.Instance.AllItems.Where(i => i?.OnConsume != null).Select(i =>
            {
                var actions = new[] { "Hp", "Energy", "Water" }
                    .Select(c => new EffectActionData { Characteristic = c, Value = i.OnConsume[c == "Hp" ? "hp" : c == "Energy" ? "food" : "water"] })
                    .Concat(_realEffects.Where(e => GetHead(e.Uid) == i.Id).SelectMany(e => e.Actions).Select(a => a.Clone()))
                    .Where(a => a.Value != 0).ToList();
                // The effect actions were cloned above, so tagging each with the item id leaves
                // the stored actions unchanged; zero-value actions are already gone.
                actions.ForEach(a => a.Thing = i.Id);
                // Effect sums the values on the pair's first characteristic: an item giving 10 hp
                // plus an effect action of 5 Hp gives 15 for ("Hp", …). Only records above 0 are
                // kept.
                return new EffectData { Uid = i.Id, Thing = i.Id, ReceivedValue = actions, TargetCharacteristicToReceived = pair.target,
                    Effect = actions.Where(a => a.Characteristic == pair.characteristic).Sum(a => a.Value) };
            }).Where(e => e.Effect > 0).ToList();
    }
}
