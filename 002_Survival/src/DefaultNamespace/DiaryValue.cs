using System;
using Il2CppDummyDll;
namespace DefaultNamespace
{
    [Serializable]
    public class DiaryValue
    {
        public string Uid;
        public string StartKey;
        public string LocalizationName;
        public string LocalizationDescr;
        public string Theme;
        public bool IsOpenOnTake;
        /// <summary>
        /// NonSerialized, so IsNew is not saved and resets to false on load.
        /// </summary>
        [NonSerialized]
        public bool IsNew;

        /// <summary>
        /// When the record began (Unix milliseconds), whether it shows only while its condition
        /// holds (and the condition), and the resource it shows with while the player holds it.
        /// </summary>
        public long BeginningDate;
        public bool ByCondition;
        public string Condition;
        public DiaryResource Resource;
    }
}
