using System;
using UnityEngine;

namespace DefaultNamespace.Survival.Ai.Enemy.Interfaces
{
    public interface IEnemyAct
    {
        void Listen();
        void Unlisten();
        void Stop();
        void Pause();
        void Resume();
    }

    /// <summary>
    /// IEnemyMove extends IEnemyAct, so implementers also provide Listen through Resume.
    /// </summary>
    public interface IEnemyMove : IEnemyAct
    {
        void Idle(params String[] parameters);

        void Move(Vector3 point, Single time);

        /// <summary>
        /// Animations can be picked by index or by uid; the end callback defaults to null.
        /// </summary>
        void StartAnimation(int index, Action endAnimation = null);

        void StartAnimation(string uid, Action endAnimation = null);

        GameObject MoveToNearObject(Single acceleration, Action endMove = null);

        void MoveTo(Single acceleration, Action startAttack = null);

        void SetUid(string uid);

        /// <summary>
        /// The steps the enemy goes through from its position.
        /// </summary>
        void Prepare(System.Collections.Generic.List<Step> sequence);

        global::Survival.GlobalMap.Data.PositionType GetPositionState();

        /// <summary>
        /// onMoved hears the mover's name and the point it reached.
        /// </summary>
        void InitializeEvent(Action<string, int> onMoved);

        global::Survival.Signals.Signal<bool> GetIsGuyMove();

        event Action KickEvent;
    }
}
