using Acme.Gui.Interfaces;
using UnityEngine;

namespace Survival.Interfaces
{
    /// <summary>
    /// A panel of the quests window.
    /// </summary>
    public interface IQuest : IPanel
    {
        /// <summary>
        /// The name the quests window finds the panel by, whether it is still there, where it is
        /// put, showing it, and whether the window shows the health panel with it.
        /// </summary>
        string QuestName => Uid;

        bool IsAlive => true;

        Transform Parent { set => Attach(value); }

        void Show() => Listen();

        bool IsNeedHealth => false;
    }
}
