/*
 * Serializable set of quest categories; NoType comes first, so it is the zero default value.
 */
using System;

namespace DefaultNamespace.ModernQuestsSystem.Data
{
    [Serializable]
    public enum ModernQuestType
    {
	    NoType,
        Gathering,
        Gardener,
        GrillMaster,
        Builder,
        MasterResources,
        Improvement,
        Equipment
    }
}
