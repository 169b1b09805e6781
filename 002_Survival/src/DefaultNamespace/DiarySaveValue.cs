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
    }
}
