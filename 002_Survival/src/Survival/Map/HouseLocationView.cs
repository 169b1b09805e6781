/*
 * Map location view keyed "mainland". The serialized button raises the callback passed to Listen
 * until Unlisten clears it.
 */
using System;
using Survival.Widgets.UI.Button;
using UnityEngine;

namespace Survival.Map
{
    public class HouseLocationView : LocationView, ILocationView
    {
        [SerializeField] private UISimpleButton _button;

        public override string Uid => "mainland";
        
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
