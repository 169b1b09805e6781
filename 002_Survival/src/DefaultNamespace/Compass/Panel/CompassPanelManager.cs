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
        }

        private bool ShowPanel()
        {
            return default;
        }
        
        private void DisableAll()
        {
        }
        
        /// <summary>
        /// Icons are taken from _views, or made from prefabs by CreateIcon.
        /// </summary>
        private void EnableAndShow(List<CompassObject> objects)
        {
        }
        
        private CompassIcon CreateIcon(CompassObject compassObject)
        {
            return default;
        }
        
        /// <summary>
        /// Turns an object's angle into an offset along the strip.
        /// </summary>
        private float GetPositionFromAngle(CompassObject obj)
        {
            return default;
        }
    }
}
