/*
 * Map location view keyed "temple". Tapping its serialized button invokes the callback given to
 * Listen, and Unlisten detaches that button's handler.
 */
using System;
using Survival.Widgets.UI.Button;
using UnityEngine;

namespace Survival.Map
{
    public class TempleLocationView : LocationView, ILocationView
    {
        [SerializeField] private UISimpleButton _button;
        
        public override string Uid => "temple";
        
        public override void Listen(Action onButton)
        {
            base.Listen(onButton);
            
            _button.Listen(onButton);
        }
        
        public override void Unlisten()
        {
            _button.Unlisten();
        }
    }
}
