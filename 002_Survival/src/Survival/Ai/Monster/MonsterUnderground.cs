using Survival.Signals;
using UnityEngine;

namespace Survival.Ai.Monster
{
    /// <summary>
    /// A monster went under the ground (true) or came up (false).
    /// </summary>
    public class MonsterUnderground : Signal<bool, GameObject>
    {
    }
}
