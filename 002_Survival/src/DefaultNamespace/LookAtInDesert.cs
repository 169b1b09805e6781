/*
 * Implements ILookAt with no effect: Look ignores its target and duration, and IsLookNow returns a
 * flag that nothing here assigns, so it stays false.
 */
using Construct.Controllers;
using DefaultNamespace.Preview;
using JetBrains.Annotations;
using Survival.Signals;
using UnityEngine;

namespace DefaultNamespace
{
    [UsedImplicitly]
    public class LookAtInDesert : ILookAt
    {
        private readonly PlayerLookAt _playerLookAt;
        private readonly LockInput _lockInput;
        private readonly FlyView _flyView;
        private readonly ChangeModeBuilder _changeModeBuilder;
        private bool _isLookNow;

        public void Look(Vector3 look, float time)
        {
        }

        public bool IsLookNow() => _isLookNow;
    }
}
