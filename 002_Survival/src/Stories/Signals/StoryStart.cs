using Survival.Signals;

namespace Stories.Signals
{
    /// <summary>
    /// A story (by uid) has started.
    /// </summary>
    public class StoryStart : Signal<string>
    {
    }
}
