/*
 * Scriptable-object base for conditions; it implements ICondition and leaves every member abstract
 * for subclasses.
 */
using UnityEngine;

namespace Quests
{
    public abstract class AbstractCondition : ScriptableObject, ICondition
    {
        public abstract void Initialize();

        public abstract void Destroy();

        public abstract bool IsActual();

        public abstract bool IsComplete();
    }
}
