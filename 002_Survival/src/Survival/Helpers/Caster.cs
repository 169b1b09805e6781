/*
 * Casts rays from the main camera through a fixed screen-center point and returns what they hit,
 * either as the GameObject, as a component on it, or as a component on its parent. The camera and
 * screen center are captured once when an instance is created, so later screen-size changes do not
 * move the cast point.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DefaultNamespace;
using UnityEngine;
using Object = UnityEngine.Object;

namespace Survival.Helpers
{
    public partial class Caster
    {
        private readonly Camera _camera = Camera.main;

        private Vector3 _screenCenter = new Vector3(Screen.width / 2f, Screen.height / 2f);

        public T SphereCast<T>(float distance, LayerMask mask) where T : Object
        {
            var hit = SphereCast(distance, mask);
            return hit == null ? null : hit.GetComponent<T>();
        }

        public T Cast<T>(float distance, LayerMask mask) where T : Object
        {
            var hit = Cast(distance, mask);
            return hit == null ? null : hit.GetComponent<T>();
        }

        public GameObject Cast(float distance, LayerMask mask)
        {
            var ray = _camera.ScreenPointToRay(_screenCenter);
            // Only the first hit within distance on the given mask is returned; a miss yields
            // null, which the generic overloads pass on as null.
            var result = Physics.Raycast(ray, out var hit, distance, mask) ? hit.collider.gameObject : null;
            return result;
        }

        public List<RaycastHit> CastAll(float distance)
        {
            // Unlike Cast, no layer mask is applied and every collider along the ray is returned,
            // in no guaranteed order.
            var hits = Physics.RaycastAll(_camera.ScreenPointToRay(_screenCenter), distance);
            return hits.ToList();
        }

        public Vector3 GetScreenPosition(Vector3 worldPosition) => _camera.WorldToScreenPoint(worldPosition);

        public T CastParent<T>(float distance, LayerMask mask) where T : Object
        {
            var hit = Cast(distance, mask);
            // The component is read from the hit object's parent transform rather than from the
            // hit object itself.
            return hit == null ? null : hit.transform.parent.GetComponent<T>();
        }

        public Vector3 GetScreenCenter() => _screenCenter;
    }
}
