/*
 * Window for opening an army box, also marked as a pop-up through IPopUp. Its serialized fields
 * hold a set of close buttons, an open button with separate video and coin faces, a video caption,
 * a cost text, cell images, a slot prefab, a layout transform and a dublon button. Callers reach
 * the buttons through the properties at the end, which hand out the Unity Button inside each
 * UISimpleButton, and the video caption as OpenPrizeText.
 */
using System;
using System.Collections.Generic;
using Acme.Gui.Abstractions;
using Acme.Gui.Interfaces;
using DG.Tweening;
using Survival.Controllers;
using Survival.Widgets.UI.Button;
using Things.Models;
using UnityEngine;
using UnityEngine.UI;
using Zenject;

namespace Survival.Views.UIView
{
    public class UIArmyBoxOpenView : AbstractWindowPrefab, IPopUp
    {
        [SerializeField]
        private UISimpleButton[] _close;
        [Header("Buttons")]
        [SerializeField]
        private UISimpleButton _open;
        [SerializeField]
        private GameObject _forVideo;
        [SerializeField]
        private GameObject _forCoins;
        [SerializeField]
        private Text _textVideoShow;
        [SerializeField]
        private Text _cost;
        [Header("Cells")]
        [SerializeField]
        private Image[] _cells;
        [SerializeField]
        private UIUpgradableResultSlot _prefabItemSlot;
        [SerializeField]
        private Transform _layout;

        private int _framePause;
        private List<UIUpgradableResultSlot> _prizes;

        public void ListenWindow(Action onClose, Action onOpen)
        {
        }

        public void ClearPrizes()
        {
        }

        public void SetCoinsButton(bool forCoins, int cost = 0)
        {
        }

        public void ShowOpenButton(bool show)
        {
        }

        public void AddPrizeForShow(Item item, int count)
        {
        }

        public void UnlistenWindow()
        {
        }

        public override void Unlisten()
        {
        }

        [SerializeField]
        private UISimpleButton _dublon;

        /// <summary>
        /// The count of prizes left (the video face's text), the open button (its video face), the dublons'
        /// button and the first close button, as the army box window uses them.
        /// </summary>
        public Text OpenPrizeText => _textVideoShow;

        /// <summary>
        /// The same open button serves both faces; which face is visible does not change which
        /// Button this returns.
        /// </summary>
        public Button AdButton => _open.Button;

        public Button DublonButton => _dublon.Button;

        /// <summary>
        /// Only the first close button is exposed; with an empty _close array this throws
        /// IndexOutOfRangeException.
        /// </summary>
        public Button CloseButton => _close[0].Button;
    }
}
