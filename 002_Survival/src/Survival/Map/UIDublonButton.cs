/*
 * A price button with two looks: Active and Deactive set the background sprite and the text and
 * price colors. Open and Close each apply one of these looks and show the price in place of the
 * text label.
 */
using Survival.Widgets.UI.Button;
using System;
using UnityEngine;
using UnityEngine.UI;

namespace Survival.Map
{
    public class UIDublonButton : UISimpleButton
    {
        [SerializeField] private Sprite _active;
        [SerializeField] private Color _activeColor;
        
        [SerializeField] private Sprite _deactive;
        [SerializeField] private Color _deactiveColor;
        
        [SerializeField] private Image _background;

        [SerializeField] private Text _text;
        [SerializeField] private Text _price;
        private Action _callback;

        public void Active()
        { 
            _background.sprite = _active;
           _price.color = _activeColor;
            
            _price.color = _activeColor;
            _text.color = _activeColor;
        }
        
        public void Deactive()
        {
            _background.sprite = _deactive;
            _price.color = _deactiveColor;
            
            _price.color = _deactiveColor;
            _text.color = _deactiveColor; 
        }

        /// <summary>
        /// Open and Close differ only in the look. Both hide the text label, show the price label
        /// and write the price, so 250 becomes "250".
        /// </summary>
        public void Open(int price)
        {
            Active();
            _text.gameObject.SetActive(false);
            _price.gameObject.SetActive(true);
            _price.text = price.ToString();
        }
        
        public void Close(int price)
        {
            Deactive();
            _text.gameObject.SetActive(false);
            _price.gameObject.SetActive(true);
            _price.text = price.ToString();
        }
    }
}
