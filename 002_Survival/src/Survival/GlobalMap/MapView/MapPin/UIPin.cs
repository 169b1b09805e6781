using System;
using Survival.GlobalMap.MapView.MapPin.Data;
using UnityEngine;

namespace Survival.GlobalMap.MapView.MapPin
{
    /// <summary>
    /// Screen-space view of one map pin: position, rotation, icon and click handling.
    /// </summary>
    public class UIPin : MonoBehaviour
    {
        [SerializeField] private GameObject _background;
        [SerializeField] private UnityEngine.UI.Image _icon;
        [SerializeField] private Survival.Widgets.UI.Button.UISimpleButton _uiSimpleButton;
        
        public void Listen(Action onClick)
        {
            
        }

        public void Blocked()
        {
            
        }
        
        public void Move(Vector3 position)
        {
            
        }
        
        public void Rotate(float angle)
        {
            
        }

        public void SetView(bool on)
        {
            
        }

        public void SetIcon(Sprite icon)
        {
            
        }
    }
}
