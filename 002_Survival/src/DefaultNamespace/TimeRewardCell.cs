/*
 * Daily reward cell used by the timed-reward window, recoloring its stripe image to mark main
 * entries.
 */
using Acme.Cloud.DataService.Interfaces;
using Acme.Gui.Controllers;
using Acme.Localization.Controllers;
using DefaultNamespace.ModernShop.Mail;
using Things.Models;
using UnityEngine;
using UnityEngine.UI;

namespace DefaultNamespace
{
    public class TimeRewardCell : DailyRewardCell
    {
        [SerializeField] private GameObject _polosochka;
        [SerializeField] private Color _colorMain;
        [SerializeField] private Color _colorOrdinary;
        
        /// <summary>
        /// The view passes true when the entry's item count is above zero. The stripe object must
        /// carry an Image, or GetComponent returns null.
        /// </summary>
        public override void SetMain(bool isMain)
        {
            var col = isMain == true ? _colorMain : _colorOrdinary;
            _polosochka.GetComponent<Image>().color = col;
        }
    }
}
