/*
 * Popup whose two methods return the localization keys for the need-water and need-food messages.
 * They change no state.
 */
using Acme.Localization.Components;
using Survival.Views.UIView;
using UnityEngine;

namespace Survival.Islands.View.Windows.View
{
    public class NeedWaterFoodWindow : UIPopupWindow1Button
    {
        [SerializeField] private TextLocalization _description;
        [SerializeField] private TextLocalization _button;

        public string SetNeedWater()
        {
            return "NEED_WATER";
        }
        public string SetNeedFood()
        {
            return "NEED_FOOD";
        }
    }
}
