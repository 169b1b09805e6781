using System;
using System.Collections.Generic;
using DefaultNamespace.AdvancedShop.AdvanceShopPanel.AdditionalPrefabs;
using Survival.Widgets.UI.Button;
using Survival.Windows;
using UnityEngine;
using UnityEngine.UI;

namespace Survival.Views.UIView
{
    /// <summary>
    /// Lottery box window that slides in like the other sliding windows. Its slots, timer, cost
    /// text and buttons are serialized fields bound in the Inspector.
    /// </summary>
    public class UILotteryBoxWindow : SlidingWindowPrefab
    {
        [SerializeField]
        private List<UISimpleCell> _slots;
        
        [SerializeField]
        private GameObject _timerTxt;

        [SerializeField]
        private Text _timer;

        [Header("BUTTONS")]
        [SerializeField]
        private UISimpleButton[] _close;

        [SerializeField]
        private UISimpleButton _openFree;
        
        [SerializeField]
        private UISimpleButton _openVideo;
        
        [SerializeField]
        private UISimpleButton _open;
        
        [SerializeField]
        private Text _cost;
        
        /// <summary>
        /// Callbacks are given in order close, free, video, paid open.
        /// </summary>
        public void Listen(Action onClose, Action onOpenFree, Action onOpenVideo, Action onOpen)
        {
			
        }

        public override void Unlisten()
        {
			
        }

        public void SetCost(int cost)
        {
			
        }

        public void SetClose()
        {
			
        }

        public void SetTimer(string timer)
        {
			
        }

        public void DeactivateTimer()
        {
			
        }

        public void SetPrizes(List<MainBoxPrizeOpenManager.PrizeForMainBox> prizes)
        {
			
        }
    }
}
