/*
 * Shows an unlock offer with a header, a description, a cost and an unlock button. The button
 * forwards to the callback given to Listen until Unlisten is called. Set writes the header and
 * cost, and SetConstructionRequired writes the description separately.
 */
using System;
using Survival.Widgets.UI.Button;
using UnityEngine;
using UnityEngine.UI;

namespace Survival.Views.Panels
{
    public class CraftStudiedNotEnoughLevelSubPanel : MonoBehaviour
    {
        [SerializeField] private Text _header;
        [SerializeField] private Text _description;
        [SerializeField] private Text _cost;
        [SerializeField] private UISimpleButton _unlockButton;

        public void Listen(Action onUnlock)
        {
            _unlockButton.Listen(onUnlock);
        }
        
        public void Unlisten()
        {
            _unlockButton.Unlisten();
        }

        public void Set(string text, int cost)
        {
            _header.text = text;
            _cost.text = cost.ToString();
        }

        public void SetConstructionRequired(string text)
        {
            _description.text = text;
        }
    }
}
