/*
 * Call panel with an atlas icon, a caller name and a take-call button. DialogWindowView fills it
 * through Show and wires its button through Listen and Unlisten.
 */
using System;
using Survival.Widgets.UI.Button;
using UnityEngine;
using UnityEngine.UI;

namespace Dialogs.Views
{
    public class TelephonePanel : MonoBehaviour
    {
        [SerializeField] Image _icon;
        [SerializeField] Text _name;
        [SerializeField] UISimpleButton _takeCall;

        public void Listen(Action onTakeCall)
        {
            _takeCall.Listen(onTakeCall);
        }

        public void Unlisten()
        {
            _takeCall.Unlisten();
        }

        public void Show(string icon, string name)
        {
            _icon.sprite = Util.GetAtlasIcon(icon);
            // The name is shown as given, without localization.
            _name.text = name;
        }
    }
}
