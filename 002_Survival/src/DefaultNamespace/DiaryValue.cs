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
        /// The record's text key, its hint, the date it is dated and its order among its theme's records;
        /// the date its theme began (unix milliseconds); whether it is read (this session).
        /// </summary>
        public string Diary;
        public string Hint;
        public string Date;
        public string Id;
        public long BeginningDate;
        /// <summary>
        /// A record shown only while its condition holds, or only while its resource is at hand.
        /// </summary>
        public bool ByCondition;
        public string Condition;
        public DiaryResource Resource;
        [NonSerialized]
        public bool IsRead;

        public static implicit operator DiarySaveValue(DiaryValue value) =>
            value == null ? null : new DiarySaveValue { Uid = value.Uid, IsRead = value.IsRead };
    }
}
