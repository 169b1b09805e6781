using System.Runtime.CompilerServices;
using Survival.Windows.Panels;

namespace Survival.Data
{
    /// <summary>
    /// The explorer quest's "doentertask" condition, and whether the task was entered since the quests panel last counted it.
    /// </summary>
    public static class _actions
    {
        public static QuestsNewManager.Condition _EntrytaskCondition;

        public static readonly StrongBox<bool> _EntrytaskDone = new StrongBox<bool>();
    }
}
