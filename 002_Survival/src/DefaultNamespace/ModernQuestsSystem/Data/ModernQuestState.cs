/*
 * Three quest states: not started, in progress and complete.
 */
namespace DefaultNamespace.ModernQuestsSystem.Data
{
    public enum ModernQuestState
    {
        NOT_STARTED,
        IN_PROGRESS,
        COMPLETE
    }
}
