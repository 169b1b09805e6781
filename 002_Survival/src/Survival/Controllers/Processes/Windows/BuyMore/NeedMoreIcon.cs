/*
 * Shows one slot's duration through a BuyMorePrintTime, and a separate countdown text supplied as
 * a ready string.
 */
using Acme.Localization.Controllers;
using Acme.Utils;
using UnityEngine;
using UnityEngine.UI;
using Zenject;

namespace Survival.Controllers.Processes.Windows.BuyMore
{
    [RequireComponent(typeof(Image))]
    public class NeedMoreIcon : MonoBehaviour
    {
        [SerializeField] private BuyMorePrintTime _printTime;
        [SerializeField] private Text _timer;
        private Image _icon;

        public void Set(int index, int timeInSeconds, string[] hours, string[] days)
        {
            // Formatting is left wholly to BuyMorePrintTime.Set.
            _printTime.Set(timeInSeconds , hours, days);
        }

        public void SetTimer(string remainingTime)
        {
            // The string is written exactly as given.
            _timer.text = remainingTime;
        }
    }
}
