using UnityEngine;

namespace Quests
{
    /// <summary>
    /// The quests of the game.
    /// </summary>
    public class QuestsDatabase : ScriptableObject
    {
    }
}
