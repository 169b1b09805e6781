using System;
using UnityEngine;
using Survival.Views.HintStatus.Types;

namespace Survival.Views.HintStatus.Data
{
    public class HintStatusDataBase
    {
        public string Uid;
        public string LocalKey;
        public string Header;
        public string Text;
        public bool IsButtonOn;
        /// <summary>
        /// Both callbacks stay null until assigned. OnHintClick gets the data object itself, so one
        /// handler can tell hints apart.
        /// </summary>
        public Action<HintStatusDataBase> OnHintClick;
        public Action OnButtonClick;
        public string ButtonText;
        public Sprite ButtonIcon;
        public string VideoButtonText;
        public bool IsVideoButton;

        /// <summary>
        /// The paid button: its label's key, its price out of its most, and its free labels for the
        /// video and the dublons variants.
        /// </summary>
        public string ButtonLocalKey;
        public int ButtonCount;
        public int ButtonCountMax;
        public string ButtonVideoFreeLoc;
        public string ButtonFreeLoc;

        /// <summary>
        /// Whether so many dublons pay the button's price.
        /// </summary>
        public bool IsPaid(int dublons) => dublons >= ButtonCount;
    }
}
