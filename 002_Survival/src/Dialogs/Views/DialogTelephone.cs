/*
 * Call widget with an atlas icon and a take-call button. Listen hands the callback to the button,
 * and Unlisten detaches it.
 */
using System;
using Survival.Widgets.UI.Button;
using UnityEngine;
using UnityEngine.UI;

namespace Dialogs.Views
{
    public class DialogTelephone : MonoBehaviour
    {
        [SerializeField] Image _icon;
        [SerializeField] UISimpleButton _takeCall;

        public void Listen(Action onTakeCall)
        {
            _takeCall.Listen(onTakeCall);
        }

        public void Unlisten()
        {
            _takeCall.Unlisten();
        }

        public void Show(string icon)
        {
            _icon.sprite = Util.GetAtlasIcon(icon);
        }
    }
}
