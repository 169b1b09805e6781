/*
 * One step in an enemy's sequence, of the kind IEnemyMove.Prepare takes in a list. Each step has
 * an Id, three integer transition fields, a target PositionState and an object it moves.
 * TypeEndAction lists four outcomes, from Done, which is 0, to Cancel.
 */
using System;

namespace DefaultNamespace.Survival.Ai.Enemy
{
    public class Step
    {
        public Int32 Id;
        public Int32 TranstionWhenDone;
        public Int32 TranstionWhenFail;
        public Int32 TranstionWhenAddAction;

        /// <summary>
        /// Where the step takes the enemy, and the object it moves.
        /// </summary>
        public PositionState State;
        public UnityEngine.GameObject BaseObject;

        public Step()
        {
        }

        /// <summary>
        /// Sets only State, so Id and the transitions stay 0 and BaseObject stays null until they
        /// are assigned.
        /// </summary>
        public Step(PositionState state) => State = state;

        public void SetBaseObject(UnityEngine.GameObject obj) => BaseObject = obj;
    }

    public enum PositionState
    {
        MoveToRearFlank,
        MoveToFrontFlank
    }

    public enum TypeEndAction
    {
        Done = 0,
        Fail,
        AddAction,
        Cancel
    }
}
