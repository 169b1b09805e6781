/*
 * Map location view keyed "islands". Listen passes the callback to the base hook, which is empty
 * in LocationView, and to the button; Unlisten clears the button.
 */
using System;
using Survival.Widgets.UI.Button;
using UnityEngine;

namespace Survival.Map
{
    public class IslandsLocationView : LocationView, ILocationView
    {
        [SerializeField] private UISimpleButton _button;
        
        public override string Uid => "islands";
        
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
