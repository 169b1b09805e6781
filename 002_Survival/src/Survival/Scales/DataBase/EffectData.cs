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
    }
}
