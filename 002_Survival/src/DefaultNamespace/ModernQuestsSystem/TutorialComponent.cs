/*
 * Tags a scene object with a tutorial uid; ITutorialExe starts and ends a named quest.
 */
using UnityEngine;


namespace DefaultNamespace.ModernQuestsSystem
{
    public class TutorialComponent : MonoBehaviour
    {
        public string Uid;
    }

    public interface ITutorialExe
    {
        string Quest { get; }
        void StartQuest();
        void EndQuest();
    }
}
