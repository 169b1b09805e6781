/*
 * One ordinary station slot, with two button views swapped by state: the enabled view reports a
 * cancel with the slot's index, the disabled view reports a buy. The panel wires callbacks once
 * through Listen, then on each refresh calls SetCell and SetState. SetState alone decides the lock
 * and ready overlays, the fade of icon and counter, and which button view is visible.
 */
using System;
using Survival.Widgets.UI.Button;
using UnityEngine;
using UnityEngine.UI;

namespace DefaultNamespace.Survival.SequenceStation
{
    public class SequenceStationOrdinarySlot : MonoBehaviour
    {
        
        [Header("Views")] 
        [SerializeField] private UISimpleButton _enabledView;
        [SerializeField] private UISimpleButton _disabledView;
        [SerializeField] private GameObject _hintView;
        
        [Header("----")] 
        [SerializeField] private GameObject _readyBackground;
        [SerializeField] private GameObject _lockState;

        [Header("Other")]
        [SerializeField] private Image _icon;
        [SerializeField] private Text _itemCounter;

        [SerializeField] private SequenceSlotHint _hinTakeItem;
        
        private void SetEnabledView(bool isEnabledView)
        {
            _enabledView.gameObject.SetActive(isEnabledView);
            _disabledView.gameObject.SetActive(!isEnabledView);
        }
        
        public void EnableHint(bool isEnable)
        {
            _hintView.SetActive(isEnable);
        }

        public void Listen(int index, Action onBuy, Action<int> onCancel)
        {

            // The index is captured per slot so one shared cancel callback can tell slots apart;
            // the buy callback carries no index.
            _enabledView.onClick = () => onCancel.Invoke(index);
            _disabledView.onClick = onBuy;
        }

        public void SetCell(string icon, int count)
        {
            _icon.sprite = Resources.Load<Sprite>(icon);
            _itemCounter.text = count.ToString();
        }

        public void SetState(SequenceStationCellState state)
        {
            _lockState.SetActive(state == SequenceStationCellState.Lock);
            _readyBackground.SetActive(state == SequenceStationCellState.Ready);

            // Empty makes icon and counter fully transparent; Lock and every other state give
            // opaque white, so Lock differs only by its overlay.
            _icon.color = state == SequenceStationCellState.Empty ? new Color(1, 1, 1, 0) 
                : state == SequenceStationCellState.Lock ? new Color(1,1,1,1) : Color.white;
            
            _itemCounter.color = state == SequenceStationCellState.Empty ? new Color(1,1,1,0) 
                : state == SequenceStationCellState.Lock ? new Color(1,1,1,1) : Color.white;

            // Every state other than Resourced and Ready, Lock and Empty included, shows the
            // disabled view, whose click is the buy callback.
            var isEnabledView = state is SequenceStationCellState.Resourced or SequenceStationCellState.Ready;

            SetEnabledView(isEnabledView);
        }

        public void ShowHintTakeItem(string icon, int quantity)
        {
            
            // Unlike the main slot, the hint text is the bare number, e.g. 3 becomes "3".
            _hinTakeItem.ShowHint($"{quantity}", icon);
        }
    }
}
