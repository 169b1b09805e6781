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
    }
}
