/*
 * A Unity component for a piece of ammo: Unity drives it through Start and its trigger and
 * collision callbacks, other code calls Disable, and its long-range hit signal and FX spawner come
 * from Zenject.
 */
using System.Collections;
using FX;
using JetBrains.Annotations;
using UnityEngine;
using Zenject;

namespace Survival.Activities
{
    public partial class Ammo : MonoBehaviour
    {
        Vector3 _hitPoint;
        Collider _collider;
        bool _isCollideWithWater;
        bool _isDisable;

        /// <summary>
        /// Set by Zenject field injection rather than the Inspector, so this field is unset until
        /// the object has been injected.
        /// </summary>
        [Inject]
        Signals.LongrangeHit _longrangeHit;
        [Inject]
        FxSpawner _fxSpawner;

        void Start() {}

        IEnumerator Show() { return null; }

        void ShowCollider(bool cond) {}

        void OnTriggerEnter(Collider other) {}

        void OnCollisionEnter(Collision other) {}

        void Hit([CanBeNull] GameObject other) {}

        void ShowSandFx(string tag) {}

        void CreateCollisionFx(string uid, Vector3 position, Quaternion rotation) {}

        public void Disable() {}
    }
}
