using System;
using Survival.Widgets.UI.Button;
using UnityEngine;
using UnityEngine.UI;

namespace Survival.Widgets
{
    /// <summary>
    /// A panel's header: its title and its back button.
    /// </summary>
    public class UIPanelHeader : MonoBehaviour
    {
        [SerializeField] private Text _title;
        [SerializeField] private UISimpleButton _back;

        public void Listen(string title, Action onBack)
        {
            _title.text = title;
            _back.Listen(onBack);
        }

        public void Unlisten() => _back.Unlisten();
    }
}
