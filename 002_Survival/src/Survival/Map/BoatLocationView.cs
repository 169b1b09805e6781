/*
 * Map location view keyed "boat". Listen forwards the caller's callback to the base hook and to
 * the serialized button, and Unlisten clears only that button.
 */
using System;
using Survival.Widgets.UI.Button;
using UnityEngine;

namespace Survival.Map
{
    public class BoatLocationView : LocationView, ILocationView
    {
        [SerializeField] private UISimpleButton _button;
        
        public override string Uid => "boat";
        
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
