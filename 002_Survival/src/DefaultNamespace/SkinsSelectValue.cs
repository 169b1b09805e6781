using System;

namespace DefaultNamespace
{
    [Serializable]
    public class SkinsSelectValue
    {
        public string BuildingUid;
        /// <summary>
        /// Index into the building's skin list; 0 is the default whenever none has been chosen.
        /// </summary>
        public int SkinIndex;
        /// <summary>
        /// The skin's uid, as the selection is saved.
        /// </summary>
        public string SkinUid;
    }
}
