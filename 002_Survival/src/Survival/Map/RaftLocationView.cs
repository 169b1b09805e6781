/*
 * Map location view keyed "raft". Unlike the other locations it uses a UIWorldButton.
 * SetButtonName sets that button's label from a uid and then keeps the button's TextLocalization
 * component in _text.
 */
using System;
using Acme.Localization.Components;
using Survival.Widgets.UI.Button;
using UnityEngine;

namespace Survival.Map
{
    public class RaftLocationView : LocationView, ILocationView
    {
        [SerializeField] private UIWorldButton _button;
        private TextLocalization _text;
        
        public override string Uid => "raft";
        
        public override void Listen(Action onButton)
        {
            base.Listen(onButton);
            
            _button.Listen(onButton);
        }
        
        public void SetButtonName(string buttonUid)
        {
            _button.SetText(buttonUid); 
            _text = _button.GetText();
        }

        public override void Unlisten()
        {
            _button.Unlisten();
        }
    }
}
