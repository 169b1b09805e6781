using System;
using Survival.Widgets.UI.Button;
using UnityEngine;

namespace Survival.Widgets
{
    /// <summary>
    /// Suggests buying the first cell of a station's slots: its button hands on the slot it buys.
    /// </summary>
    public class UIItemSuggester : MonoBehaviour
    {
        [SerializeField] private UISimpleButton _buy;
        [SerializeField] private int _slot;

        public void Listen(Action<int> onFirstBuy) => _buy.Listen(() => onFirstBuy(_slot));

        public void Unlisten() => _buy.Unlisten();

        public void Show() => gameObject.SetActive(true);
    }
}
