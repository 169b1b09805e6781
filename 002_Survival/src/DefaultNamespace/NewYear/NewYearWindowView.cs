using System;
using Survival.Views.UIView;
using UnityEngine;
using UnityEngine.UI;
using Survival.Widgets.UI.Button;

namespace DefaultNamespace.NewYear
{
    /// <summary>
    /// Event window layout. The positions in _buttons, _purchasedButtons and _infoButtons refer to
    /// the same item, so all three arrays must stay in the same order.
    /// </summary>
    public class NewYearWindowView : SlidingWindowPrefab
    {
        [SerializeField] private UISimpleButton[] _buttons;
        [SerializeField] private UISimpleButton _closeButton;
        [SerializeField] private GameObject[] _purchasedButtons;
        [SerializeField] private UISimpleButton[] _infoButtons;
        [SerializeField] private Text _textCostButton2;
        [SerializeField] private Text _textCostButton3;
        [SerializeField] private Text _textCounterEndAction;

        /// <summary>
        /// Each of the first three callbacks belongs to one item button, and onInfo receives the
        /// position of the info button.
        /// </summary>
        public void Listen(Action onFirst, Action onSecond, Action onThird, Action onClose, Action<int> onInfo)
        {
        }

        public override void Unlisten()
        {
        }

        /// <summary>
        /// index selects an entry in _purchasedButtons and must be within its length.
        /// </summary>
        public void SetButtonPurchased(int index)
        {
        }

        /// <summary>
        /// Only the second and third item buttons show a cost.
        /// </summary>
        public void SetCostButtons(int costButton2, int costButton3)
        {
        }

        public void SetEndCounter(string counter)
        {
        }
    }
}
