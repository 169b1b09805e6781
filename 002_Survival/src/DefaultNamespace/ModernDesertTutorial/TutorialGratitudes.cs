/*
 * A tutorial step whose quest name is its own class name and whose start, end and Zenject
 * initialization do nothing.
 */
using DefaultNamespace.ModernQuestsSystem;
using Zenject;

namespace DefaultNamespace.ModernDesertTutorial
{
    /// <summary>
    /// The tutorial's thanks step.
    /// </summary>
    public class TutorialGratitudes : ITutorialExe, IInitializable
    {
        public string Quest => nameof(TutorialGratitudes);

        public void StartQuest()
        {
        }

        public void EndQuest()
        {
        }

        public void Initialize()
        {
        }
    }
}
