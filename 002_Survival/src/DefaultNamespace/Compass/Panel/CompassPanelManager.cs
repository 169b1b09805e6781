using System.Collections.Generic;
using Acme.Gui.Interfaces;
using DefaultNamespace.Compass.Icons;
using DefaultNamespace.Compass.Icons.IconViews;
using DefaultNamespace.Survival.AdditionalPanel;
using Survival;
using UnityEngine;
using Zenject;
using Object = UnityEngine.Object;

namespace DefaultNamespace.Compass.Panel
{
    /// <summary>
    /// HUD panel that creates and positions the compass icons; _views keeps the created icons.
    /// </summary>
    public class CompassPanelManager : AbstractPanelManager, IHud
    {
        private readonly CompassPanelView _view;
        private readonly IconViewsPrefabs _viewsPrefabs;
        private readonly DiContainer _di;
        private readonly CheckPriorityCross _priorityCross;
        private readonly List<CompassIcon> _views = new List<CompassIcon>();

        public override string Uid { get; }

        public override void Listen()
        {
        }
        
        /// <summary>
        /// Shows the given objects on the strip.
        /// </summary>
        public void Show(List<CompassObject> objects)
        {
            if (!ShowPanel())
                return;

            DisableAll();
            EnableAndShow(objects);
            _priorityCross.CheckCross(_views);
        }

        /// <summary>
        /// The strip is drawn only while its panel is on.
        /// </summary>
        private bool ShowPanel()
        {
            return _view.isActiveAndEnabled;
        }
        
        private void DisableAll()
        {
            foreach (var icon in _views)
            {
                icon.IsUse = false;
                icon.View.gameObject.SetActive(false);
            }
        }
        
        /// <summary>
        /// Icons are taken from _views, or made from prefabs by CreateIcon.
        /// </summary>
        private void EnableAndShow(List<CompassObject> objects)
        {
            foreach (var obj in objects)
            {
                var icon = _views.Find(x => !x.IsUse && x.View.Type == obj.Type) ?? CreateIcon(obj);
                if (icon == null)
                    continue;

                icon.View.gameObject.SetActive(true);
                icon.View.Show(obj);
                // A view that switched itself off as it showed (nothing to point at) stays free.
                icon.IsUse = icon.View.gameObject.activeSelf;
                icon.View.SetPosition(GetPositionFromAngle(obj));
            }
        }
        
        /// <summary>
        /// Null when no prefab shows objects of that type.
        /// </summary>
        private CompassIcon CreateIcon(CompassObject compassObject)
        {
            var prefab = _viewsPrefabs.IconViews.Find(x => x.Type == compassObject.Type);
            if (prefab == null)
                return null;

            var icon = new CompassIcon { View = _di.InstantiatePrefabForComponent<AbstractCompassIconView>(prefab, _view.Place) };
            _views.Add(icon);
            return icon;
        }
        
        /// <summary>
        /// Turns an object's angle into an offset along the strip: the strip spans from 90 degrees
        /// to the left to 90 degrees to the right, and an object behind stays at its edge.
        /// </summary>
        private float GetPositionFromAngle(CompassObject obj)
        {
            return Mathf.Clamp(obj.MyAngle, -90f, 90f) / 90f * _view.GetMySize() / 2f;
        }
    }
}
