/*
 * Keeps each map pin's UI view tracking a world point as the map camera sees it, once per late
 * tick. Initial stores the camera, creates the hook list and computes the pin zone's bounds and
 * center, so it must run before CreatePin, DestroyPin or RefreshPin, which all use that list. Each
 * tick CalculatePin places every pin on its point's screen position, clamps it to the zone's edge,
 * or hides it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DG.Tweening;
using Survival.GlobalMap.MapView.MapPin.Data;
using UnityEngine;
using Zenject;

namespace Survival.GlobalMap.MapView.MapPin
{
    public class PinSystem : ILateTickable
    {
        private readonly PinPanel _uiFactory;
        
        private Camera _mapCamera;
        private List<PinHooks> _pinHooks;
        
        private Vector3 _center;
        private Vector3 _maxScreen;
        private Vector3 _minScreen;

        public PinHooks CreatePin(PinData data)
        {
            var view = _uiFactory.Create(data);
            // With a null view nothing is registered and the caller gets null.
            if (view == null)
                return null;
            var hook = new PinHooks { Data = data, ViewUI = view };
            _pinHooks.Add(hook);
            ListenPin(data, view);
            return hook;
        }

        public void DestroyPin(PinType type)
        {
            // FindAll returns a separate list, so removing from _pinHooks inside the loop doesn't
            // break the enumeration; every hook of the type is removed.
            foreach (var hook in _pinHooks.FindAll(p => p.Data.Type == type))
            {
                _uiFactory.Destroy(hook.ViewUI);
                _pinHooks.Remove(hook);
            }
        }

        /// <summary>
        /// Pins follow their points as the map's camera sees them, inside the panel's zone for pins
        /// (the whole screen when the zone is empty).
        /// </summary>
        public void Initial(Camera camera)
        {
            _mapCamera = camera;
            _pinHooks = new List<PinHooks>();
            var zone = _uiFactory.GetZoneForPin();
            if (zone.width <= 0f || zone.height <= 0f)
                zone = new Rect(0f, 0f, Screen.width, Screen.height);
            _minScreen = new Vector3(zone.xMin, zone.yMin);
            _maxScreen = new Vector3(zone.xMax, zone.yMax);
            _center = (_minScreen + _maxScreen) / 2f;
        }

        public void LateTick()
        {
            if (_mapCamera == null)
                return;
            foreach (var hook in _pinHooks)
                CalculatePin(hook);
        }

        public void RefreshPin(PinType type)
        {
            // First throws when no pin of this type exists, unlike Move, which ignores a missing
            // type.
            var hook = _pinHooks.First(p => p.Data.Type == type);
            CalculatePin(hook);
        }

        private void CalculatePin(PinHooks hook)
        {
            Transform transform = hook.Data.Point;
            Vector3 worldPoint = transform.position;
            Vector3 screenPoint = this.WorldToScreenPoint(worldPoint);
            // A negative z means the point is behind the camera; the pin is then moved to (0, 0),
            // since MoveTo drops z.
            if(screenPoint.z < 0f)
            {
                this.MoveTo(hook.ViewUI, new Vector3(0, 0, 1));
            }
            else if (this.InX(screenPoint.x) & this.InY(screenPoint.y))
            {
                this.Rotate(hook.ViewUI, hook.Data.Point.forward);
                this.MoveTo(hook.ViewUI, screenPoint);
            }
            else
            {
                Vector3 newPosition = GetNewPosition(screenPoint);
                // GetNewPosition always returns z = 5, so this hides the pin when the point's
                // depth is about 5.
                if (Mathf.Approximately(screenPoint.z, newPosition.z))
                {
                    hook.ViewUI.Blocked();
                }
                else
                {
                    Vector3 lookDirection = _mapCamera.transform.forward;
                    // With the camera pitched over 20 degrees and the point more than 6 units from
                    // it, the direction is flipped when the point's offset from _center leans
                    // along the camera's forward (dot >= 0).
                    if (this._mapCamera.transform.eulerAngles.x > 20 &&
                        Vector3.Distance(this._mapCamera.transform.position, transform.position) > 6)
                    {
                        float dot = Vector3.Dot((transform.position - this._center).normalized,
                            _mapCamera.transform.forward);
                        if (dot >= 0)
                        {
                            lookDirection = -lookDirection;
                        }
                    }

                    this.Rotate(hook.ViewUI, lookDirection);
                    this.MoveTo(hook.ViewUI, newPosition);
                }
            }
        }

        private Vector3 WorldToScreenPoint(Vector3 point)
        {
            return _mapCamera.WorldToScreenPoint(point);
        }

        private void ListenPin(PinData data, UIPin view)
        {
            view.Listen(data.OnClick);
        }
        
        private void MoveTo(UIPin pin, Vector3 point)
        {
            // Only x and y are kept; z is zeroed. Move on the view also turns its background back
            // on, undoing an earlier Blocked.
            pin.Move(new Vector3(point.x, point.y, 0.0f));
        }

        private void Rotate(UIPin pin, Vector3 direction)
        {
            pin.Rotate(default);
        }

        /// <summary>
        /// Walks from _center toward the target by the smallest of four ratios: to the zone's x and
        /// y edges on the target's side and to the screen's half-width and half-height lines.
        /// Example: zone 100..900 by 100..500 on a 1920x1080 screen, center (500,300), target
        /// (1300,700): the ratios are 0.5, 0.5, 0.575 and 0.6, so t = 0.5 and the pin lands at
        /// (900,500).
        /// </summary>
        private Vector3 GetNewPosition(Vector3 target)
        {
            Vector3 position = this._center;
            Vector3 toTarget = target - position;
            float halfWidthT = (0.5f * Screen.width - position.x) / toTarget.x;
            float halfHeightT = (0.5f * Screen.height - position.y) / toTarget.y;
            float edgeX = _minScreen.x;
            bool toRight = toTarget.x > 0f;
            if (toRight)
                edgeX = this._maxScreen.x;
            float edgeXT = (edgeX - position.x) / toTarget.x;
            float edgeY = _minScreen.y;
            bool toTop = toTarget.y > 0f;
            if (toTop)
                edgeY = this._maxScreen.y;
            float edgeYT = (edgeY - position.y) / toTarget.y;
            float halfT = Mathf.Min(halfWidthT, halfHeightT);
            float edgeT = Mathf.Min(edgeXT, edgeYT);
            float t = Mathf.Min(halfT, edgeT);
            position = position + toTarget * t;
            position.z = 5;
            return position;
        }

        private bool InX(float x)
        {
            // Bounds are exclusive, so a point exactly on the zone's edge counts as outside and is
            // clamped.
            return x > _minScreen.x && x < _maxScreen.x;
        }
        
        private bool InY(float y)
        {
            return y > _minScreen.y && y < _maxScreen.y;
        }

        /// <summary>
        /// Moves the pin of that type to the point over the time given.
        /// </summary>
        public void Move(int type, Vector3 to, TimeSpan time)
        {
            // Types are matched by their int value, and with no match nothing moves. DOMove tweens
            // the world point itself, and LateTick makes the pin follow it.
            var hook = _pinHooks.FirstOrDefault(p => (int)p.Data.Type == type);
            hook?.Data.Point.DOMove(to, (float)time.TotalSeconds);
        }
    }
}
