using System;
using Survival.Widgets.UI.Button;
using Things.Models;
using UnityEngine;
using UnityEngine.UI;

namespace Survival.Widgets
{
    /// <summary>
    /// A slot of the bonfire's progress: the item cooking in it, its buy, take, speed-up and
    /// first-buy buttons, the cost, a blink and a hint.
    /// </summary>
    public class UIBonfireProgressSlot : MonoBehaviour
    {
        [SerializeField] private Image _icon;
        [SerializeField] private Text _count;
        [SerializeField] private Text _buttonText;
        [SerializeField] private Text _cost;
        [SerializeField] private GameObject _dublonIcon;
        [SerializeField] private GameObject _blink;
        [SerializeField] private GameObject[] _conditions;
        [SerializeField] private UISimpleButton _buy;
        [SerializeField] private UISimpleButton _take;
        [SerializeField] private UISimpleButton _speedUp;
        [SerializeField] private UISimpleButton _firstBuy;
        [SerializeField] private Text _hintText;
        [SerializeField] private Image _hintIcon;

        public void SetCost(int cost) => _cost.text = cost.ToString();

        public void SetDublonIcon(bool cond) => _dublonIcon.SetActive(cond);

        /// <summary>
        /// Shows the look of that condition of the slot (one object each), hiding the others.
        /// </summary>
        public void SetSlot(int condition)
        {
            for (int i = 0; i < _conditions.Length; i++)
                _conditions[i].SetActive(i == condition);
        }

        public void SetItem(Item item, int count, string buttonText)
        {
            _icon.sprite = Resources.Load<Sprite>($"CraftedItems/{item?.Icon}");
            _count.text = count.ToString();
            _buttonText.text = buttonText;
        }

        public void ResetItem()
        {
            _icon.sprite = null;
            _count.text = "";
            _buttonText.text = "";
        }

        public void Listen(Action onBuy, Action onTake, Action onSpeedUp, Action onFirstBuy)
        {
            _buy.Listen(onBuy);
            _take.Listen(onTake);
            _speedUp.Listen(onSpeedUp);
            _firstBuy.Listen(onFirstBuy);
        }

        public void Unlisten()
        {
            _buy.Unlisten();
            _take.Unlisten();
            _speedUp.Unlisten();
            _firstBuy.Unlisten();
        }

        public void SetBlink(bool cond) => _blink.SetActive(cond);

        public void ShowHint(string text, string icon)
        {
            _hintText.text = text;
            _hintIcon.sprite = Resources.Load<Sprite>($"CraftedItems/{icon}");
        }

        public void Activate(bool cond) => gameObject.SetActive(cond);

        /// <summary>
        /// The thing the slot takes (-1: unused), whether what it holds fits, its time text and its
        /// button.
        /// </summary>
        public int item = -1;
        public bool isCompatible;
        public Text _text;
        public UISimpleButton _button;

        public void SetText(string time, string total) => _text.text = $"{time}/{total}";

        public void RemoveText() => _text.text = "";
    }
}
