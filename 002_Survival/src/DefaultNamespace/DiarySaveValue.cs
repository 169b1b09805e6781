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
        /// The record's theme, when the player last saw it (Unix milliseconds) and whether its theme
        /// is finished.
        /// </summary>
        public string DiaryTheme;
        public long Date;
        public bool isFinished;

        public string uid { get => Uid; set => Uid = value; }

        public bool isRead { get => IsRead; set => IsRead = value; }
    }
}
