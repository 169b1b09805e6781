/*
 * Names the audio states that a tool's clip sets are keyed by; None is 0.
 */
namespace Survival.Models
{
    public enum ToolsAudioState
    {
        None,
        InAction,
        Action,
        DoneOutAction,
        Attack,
        FailOutAction,
        Miss
    }
}
