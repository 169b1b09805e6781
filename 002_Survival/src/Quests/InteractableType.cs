/*
 * Serializable enum naming Temp, Permanent and Hide; Temp is the default.
 */
using System;

namespace Quests
{
    [Serializable]
    public enum InteractableType
    {
        Temp,
        Permanent,
        Hide
    }
}
