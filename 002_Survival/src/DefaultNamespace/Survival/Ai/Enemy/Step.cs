using System;

namespace DefaultNamespace.Survival.Ai.Enemy
{
    /// <summary>
    /// Each transition field pairs with one TypeEndAction outcome: Done, Fail or AddAction.
    /// </summary>
    public class Step
    {
        public Int32 Id;
        public Int32 TranstionWhenDone;
        public Int32 TranstionWhenFail;
        public Int32 TranstionWhenAddAction;
    }

    public enum TypeEndAction
    {
        Done = 0,
        Fail,
        AddAction
    }
}
