/*
 * Turns clicks on a UI panel into map actions. A click on an object holding a world button clicks
 * that button. Otherwise every event system raycaster is queried at the click position, the hits
 * are ordered by MarkerView priority, and after a 2D physics check at the top hit the other hits
 * get OnMisclick. A top hit on the marker layer dispatches LookAt with the marker's Uid, and one
 * on the lake layer dispatches Misclick with the object.
 */
using System;
using Acme.Gui.Abstractions;

using DG.Tweening;
using UnityEngine;
using UnityEngine.EventSystems;
using Zenject;

namespace Survival.Map
{
    public class UIWorldRaycasterView : AbstractPanel, IPointerClickHandler
    {
        [Inject] private MapSignals.LookAt _lookAt;
        [Inject] private MapSignals.Misclick _misclick;
        
        private Camera _cam;

        private int _layerMarker;
        private int _maskMarker;
     
        private void Start()
        {
            _lookAt = Container.Resolve<MapSignals.LookAt>();
            _misclick = Container.Resolve<MapSignals.Misclick>();
            // NameToLayer gives the layer index that hit layers are compared with below.
            _layerMarker = LayerMask.NameToLayer(LayerMarker);
            _maskMarker = LayerMask.GetMask(LayerMarker);
            _cam = Camera.main;
        }
        
        public void OnPointerClick(PointerEventData eventData)
        {
            // A world button in the clicked object's children takes the click, and no world
            // raycast follows.
            if (ClickButton(eventData.pointerCurrentRaycast.gameObject))
                return;

            RaycastWorldSpace(eventData.position);
        }

        private bool ClickButton(GameObject obj)
        {
            // Only the first button found is clicked, because the loop returns at once.
            foreach (var button in obj.GetComponentsInChildren<Survival.Widgets.UI.Button.UIWorldButton>())
            {
                button.OnClick();
                return true;
            }

            return false;
        }

        private void RaycastWorldSpace(Vector2 position)
        {
            var raycastResults = GetObjectsUnderPointer(position);
            MarkerView controller;
            RaycastResult firstObject;

            if (raycastResults.Count == 0)
                return;
            if (raycastResults.Count == 1)
                firstObject = raycastResults[0];
            else
            {
                // A hit without a MarkerView in its children (a lake) comes after every marker.
                raycastResults.Sort((a, b) =>
                    (b.gameObject.GetComponentInChildren<MarkerView>()?.Priority ?? int.MinValue).CompareTo(a.gameObject.GetComponentInChildren<MarkerView>()?.Priority ?? int.MinValue));
                // The hits are sorted by descending Priority, so markers of 5 and 2 plus a lake
                // end up as 5, 2, lake. List.Sort is not stable, so equal priorities may come in
                // any order.
                firstObject = raycastResults[0];
            }

            // A 2D physics ray through the top hit's screen point must reach a collider; with none
            // at that point, nothing is dispatched, not even the misclicks below.
            var newRayCast = Physics2D.GetRayIntersection(_cam.ScreenPointToRay(firstObject.screenPosition)); 
            var im = Physics2D.OverlapPoint(newRayCast.point);
            if(im == null) 
                return;
            
            // Every hit after the first whose object or a parent has a MarkerView is told it was
            // missed.
            for (var i = 1; i < raycastResults.Count; i++)
            {
                controller = raycastResults[i].gameObject.GetComponentInParent<MarkerView>();
                
                if (controller != null) 
                    controller.OnMisclick();
            }

            if (firstObject.gameObject.layer == _layerMarker)
            {
                // The MarkerView is looked for on the hit object first, then on its parents.
                controller = firstObject.gameObject.GetComponent<MarkerView>();
                if (controller == null)
                    controller = firstObject.gameObject.GetComponentInParent<MarkerView>();

                _lookAt.Dispatch(controller.Uid);
                return;
            }
            
            if (firstObject.gameObject.layer == LayerLake)
            {
                _misclick.Dispatch(firstObject.gameObject);
            }
        }

        [Inject] private DiContainer Container;

        /// <summary>
        /// The layers of the map's markers and of its lakes.
        /// </summary>
        private const string LayerMarker = "Marker";
        /// <summary>
        /// The layer is looked up by name at each access.
        /// </summary>
        private static int LayerLake => LayerMask.NameToLayer("Lake");

        /// <summary>
        /// What the event system's raycasters hit under the screen position.
        /// </summary>
        private System.Collections.Generic.List<RaycastResult> GetObjectsUnderPointer(Vector2 position)
        {
            var results = new System.Collections.Generic.List<RaycastResult>();
            // A new pointer event at the given position is raycast through every raycaster of the
            // current event system.
            EventSystem.current.RaycastAll(new PointerEventData(EventSystem.current) { position = position }, results);
            return results;
        }
    }
}
