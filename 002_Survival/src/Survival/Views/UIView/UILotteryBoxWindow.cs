using System;
using System.Collections.Generic;
using System.Linq;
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

        [SerializeField]
        private Text _name;

        [SerializeField]
        private Text _again;

        [SerializeField]
        private Text _available;

        [SerializeField]
        private Text _openValue;

        /// <summary>
        /// The window's parts as its manager uses them: the first close button, the free, paid (for
        /// dublons) and video openings, the box's name, the openings' count, when it is available, the
        /// open button's label, the price in dublons, and the box's prizes (ContainerStack).
        /// </summary>
        public Button ButtonClose => _close[0].Button;

        public Button ButtonOpen => _openFree.Button;

        public Button ButtonDublon => _open.Button;

        public Button ButtonVideo => _openVideo.Button;

        public Text TextName => _name;

        public Text TextAgain => _again;

        public Text TextAvailable => _available;

        public Text TextOpenValue => _openValue;

        public Text TextHowDublon => _cost;

        public UILotteryBoxWindow ContainerStack => this;

        /// <summary>
        /// Shows a slot for each of the box's prizes, and its price.
        /// </summary>
        public void UpdateView(DropContainers.Models.DropContainerModel box, Boxes.BoxSetting setting)
        {
            var prizes = box.Content?.DropByTypes?.SelectMany(d => d.Items).ToList() ?? new List<Survival.Models.ItemEntry>();
            for (var i = 0; i < _slots.Count; i++)
                _slots[i].gameObject.SetActive(i < prizes.Count);
            _cost.text = setting.Dublons.ToString();
        }
    }
}
