/*
 * Fabric station panel that passes container registration, listening with collect and video
 * callbacks plus the drag item, and opening the craft window straight to UIStationAbstractPanel.
 */
using System;
using Survival.Controllers;
using Survival.Views.Panels;
using Survival.Widgets;
using UnityEngine;

namespace Survival.Views.UIPanels
{

    public class UIFabricPanel : UIStationAbstractPanel
    {
        #region UIStationAbstractPanel

        public override void ContainerRegister()
        {
            base.ContainerRegister();
        }

        #endregion
        
        #region Listen
        public void Listen(Action onCollect, Action onVideo, UIDragItem dragItem)
        {
            base.Listen(onCollect, onVideo, dragItem);
        }
        #endregion
        
        public override void OpenCraftWindow(Models.StationRecipe reciept)
        {
            base.OpenCraftWindow(reciept);
        }
    }
    
}
