/*
 * A passive view for the add-energy popup: it writes three numbers into text fields and forwards
 * clicks on the video, money and close buttons to the handlers its manager passes to Listen.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Survival.Islands.View.Windows.MapWindows.AddEnergy
{
    public class AddEnergyView : Survival.Views.UIView.SlidingWindowPrefab
    {
        [SerializeField] private Text _myMoney;
        [SerializeField] private Text _energyAmount;
        [SerializeField] private Text _dublonAmount;
        [Header("Buttons"),SerializeField] private Survival.Widgets.UI.Button.UISimpleButton _closeButton;
        [SerializeField] private Survival.Widgets.UI.Button.UISimpleButton _videoButton;
        [SerializeField] private Survival.Widgets.UI.Button.UISimpleButton _moneyButton;

        public void SetMyMoney(int dublon, int energyAmount, int dublonAmount) 
        {
            // The energy amount gets a plus sign, so 1 shows as +1.
            _myMoney.text = dublon.ToString(); _energyAmount.text = "+" + energyAmount;  _dublonAmount.text = dublonAmount.ToString();
        }
        public void Listen(System.Action onVideo, System.Action onMoney, System.Action onClose) 
        {
            _videoButton.onClick += onVideo;
            _moneyButton.onClick += onMoney;
            _closeButton.onClick += onClose;
        }
        public override void Unlisten() 
        {
            // Setting the delegates to null drops every handler, including any added elsewhere, so
            // Listen has to run again before the buttons respond.
            _videoButton.onClick = null;
            _moneyButton.onClick = null;
            _closeButton.onClick = null;
        }
    }
}
