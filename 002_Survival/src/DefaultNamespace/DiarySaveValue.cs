using System;
using Il2CppDummyDll;
namespace DefaultNamespace
{
    /// <summary>
    /// Serializable saved state of one diary entry, matched to its definition by Uid.
    /// </summary>
    [Serializable]
    public class DiarySaveValue
    {
        public string Uid;
        public DiaryValueState State;
        public bool IsRead;
        /// <summary>
        /// Whether its theme is finished, the theme and when it was taken (unix milliseconds).
        /// </summary>
        public bool IsFinished;
        public string DiaryTheme;
        public long Date;
    }
}
