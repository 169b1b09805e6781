/*
 * A Unity shooter behind the IShooter interface, whose PreShoot and Shoot take a range just as
 * RifleShooter's do. The ammo prefab, its placement point and an animation prefab are set in the
 * Inspector. The DI container, the movement view and the long-range hit signal come from Zenject.
 * Shots that have been fired are tracked as ShootedAmmo entries, each pairing an object with a
 * time value, and Update runs once per frame.
 */
using System;
using System.Collections.Generic;
using JetBrains.Annotations;
using UnityEngine;
using Zenject;

namespace Survival.Activities
{
    public class LongrangeShooter : MonoBehaviour, IShooter
    {
        [SerializeField]
        Transform _placeForAmmo;
        [SerializeField]
        Ammo _myAmmoPrefab;
        [SerializeField]
        GameObject _animationPrefab;

        [Inject]
        DiContainer _di;
        [Inject]
        Survival.Views.Movement _movement;
        [Inject]
        Signals.LongrangeHit _longrangeHit;

        bool _isCharge;
        Ammo _currentChargedAmmo;
        Transform _parent;
        Transform _arrowAnimationPlace;
        GameObject _arrowAnimation;
        List<ShootedAmmo> _ammo;

        /// <summary>
        /// Marked Serializable so that Unity can store its public fields; it pairs a Uid string
        /// with an Ammo and an object used for the animation.
        /// </summary>
        [Serializable]
        class AmmoPrefab
        {
            public string Uid;
            public Ammo Ammo;
            public GameObject AmmoForAnimation;
        }

        class ShootedAmmo
        {
            public GameObject Obj;
            public float TimeForDestroy;
        }

        void Charge() {}

        public void PreShoot(float range) {}

        void CreateAnimationArrow() {}

        public void DestroyAnimationArrow() {}

        public void Shoot(float range) {}

        void OnHit(GameObject enemy) {}

        bool IsEnemyFoundAndShooted(Ray ray, float range) { return default(bool); }

        Transform FindInParentMain(Transform transform) { return default(Transform); }

        Vector3 GetTargetPosition(GameObject enemy) { return default(Vector3); }

        void CreateParent() {}

        void Update() {}
    }
}
