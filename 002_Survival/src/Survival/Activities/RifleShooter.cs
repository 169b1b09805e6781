/*
 * A second IShooter with the same range-taking PreShoot and Shoot as LongrangeShooter, so callers
 * can hold either one through the interface. Its FX point is set in the Inspector. Its hit signal,
 * FX spawner, movement view and environment hit manager come from Zenject. The camera, the last
 * ray and the last hit view stay in fields between calls.
 */
using FX;
using JetBrains.Annotations;
using UnityEngine;
using Zenject;

namespace Survival.Activities
{
    public class RifleShooter : MonoBehaviour, IShooter
    {
        [SerializeField]
        Transform _fxPlace;

        [Inject]
        Signals.LongrangeHit _longrangeHit;
        [Inject]
        FxSpawner _fxSpawner;
        [Inject]
        Survival.Views.Movement _movement;
        [Inject]
        EnvironmentMobileHitManager _environmentMobileHitManager;

        Camera _camera;

        GameObject _prevHitView;
        Ray _ray;

        public void Shoot(float range) {}

        public void PreShoot(float range) {}

        void CheckEnemyHit(float range) {}

        Transform FindInParentMain(Transform transform) { return default(Transform); }

        void Hit(GameObject hit) {}

        void CheckEnvironmentMoblieHit(float range) {}

        void CheckSandHit(float range) {}

        void CreateShotFx() {}

        void CreateCollisionFx(string uid, Vector3 position, Quaternion rotation) {}
    }
}
