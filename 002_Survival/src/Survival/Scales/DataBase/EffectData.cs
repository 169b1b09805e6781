using System.Collections.Generic;

namespace Survival.Scales.DataBase
{
    /// <summary>
    /// IsParallel and IsSaveNeed are plain flags; their effect is defined where the data is read.
    /// </summary>
    [System.Serializable]
    public class EffectData
    {
        public string Uid;
        public EffectViewData View;
        public List<EffectActionData> Actions;
        /// <summary>
        /// Conditions under which the effect ends, either a signal or a time.
        /// </summary>
        public List<EndEffect> Endings;
        public bool IsSaveNeed;
        public bool IsParallel;
        public string HintKey;

        /// <summary>
        /// Passes the effect runs: 1 ends after one pass, 0 runs until an ending stops it.
        /// </summary>
        public int LoopTime;
        public int Value;
        public bool IsInvertOnEnd;
        public bool IgnoreUnityTimeScale;
        public bool IsReal;
        public bool IsRealTime;
        public string ScaleType;
        public string Icon;
        public bool Bold;
        public string NameStr;
        public List<SkillInfo> IfSkillInfo = new List<SkillInfo>();
        public List<WindowView> WindowsView = new List<WindowView>();
        public List<EffectCoefficient> Coefficients = new List<EffectCoefficient>();

        /// <summary>
        /// The window the effect's row is listed in, and that row (its first view).
        /// </summary>
        public WindowType Window;
        public WindowView WindowView => WindowsView.Count > 0 ? WindowsView[0] : null;

        /// <summary>
        /// As a consumable's record (EffectsData.EffectItems): the thing, what it gives the asked
        /// characteristic, every action it gives, and the characteristic it is weighed against.
        /// </summary>
        [System.NonSerialized] public string Thing;
        [System.NonSerialized] public int Effect;
        [System.NonSerialized] public List<EffectActionData> ReceivedValue = new List<EffectActionData>();
        public List<EffectActionData> ValidationValue => ReceivedValue;
        [System.NonSerialized] public string TargetCharacteristicToReceived;
        [System.NonSerialized] public int NoConflict;
        public int CountActions => ReceivedValue.Count;

        /// <summary>
        /// As an effect shown on the panel: the thing it needs ("container:item"), the characteristic it
        /// comes from with its top, its hint, the container its view is made by, and its background.
        /// </summary>
        [System.NonSerialized] public string Need;
        [System.NonSerialized] public string Origin;
        [System.NonSerialized] public float OriginMax;
        [System.NonSerialized] public string Hint;
        [System.NonSerialized] public Zenject.DiContainer DiContainer;
        [System.NonSerialized] public string BackGroundIcon;
        [System.NonSerialized] public float MaxFillAlpha;
    }
}
