/*
 * View for the station's main, clickable slot, driven by SequenceStationPanel: the panel enables
 * it and fills icon and quantity, then pushes timer text and ready state as they change. An empty
 * cell hides its icon by making it fully transparent and clears the ready background. Opaque
 * colors only come back through SetReady, so SetReady has to run after a cell turns non-empty for
 * the icon to become visible again.
 */
using Survival.Widgets.UI.Button;
using UnityEngine;
using UnityEngine.UI;

namespace DefaultNamespace.Survival.SequenceStation
{
    public class SequenceStationMainSlot : UISimpleButton
    {
        [SerializeField] private Text _timerText;
        
        [SerializeField] private Image _icon;
        [SerializeField] private GameObject _iconEmpty;
        
        [SerializeField] private Text _quantityText;

        [SerializeField] private GameObject _readyBackground;
        
        [SerializeField] private SequenceSlotHint _hinTakeItem;
        
        private readonly Color _transparencyColor = new Color(1,1,1,0f);
        
        public void SetCell(string icon, int quantity)
        {
            // The empty placeholder shows only at exactly zero, while a negative quantity leaves
            // it hidden yet still takes the empty branch below.
            _iconEmpty.SetActive(quantity==0);

            if (quantity > 0)
                _icon.sprite = Resources.Load<Sprite>(icon);
            else
            {
                _icon.color = _transparencyColor;
                _readyBackground.SetActive(false);
            }
            
            _quantityText.text = quantity.ToString();
        }

        public void SetTimer(string time)
        {
            _timerText.text = time;
        }

        public void SetReady(bool isReady)
        {
            _icon.color = Color.white;
            _quantityText.color = Color.white;

            _readyBackground.SetActive(isReady);
        }

        public void EnableCell(bool isEnable)
        {
            // Hiding the slot also clears the ready background so it does not come back lit when
            // re-enabled; enabling leaves the background as it was.
            if(!isEnable)
                _readyBackground.SetActive(false);
        
            gameObject.SetActive(isEnable);
        }

        public void ShowHintTakeItem(string icon, int quantity)
        {
            // The hint gets leading spaces and an x prefix, e.g. quantity 3 becomes "   x3".
            _hinTakeItem.ShowHint($"   x{quantity}", icon);
        }
    }
}
