/*
 * A store cell for one in-app purchase. Set fills the icon, name, count, price and sale text.
 * Listen keeps the goods and the callback that a click on the buy button hands them to. SetSpecial
 * shows or hides the offer badge together with the sale text.
 */
using System;
using Acme.Defences.Models;
using Acme.Market;
using Survival.Widgets.UI.Button;
using UnityEngine;
using UnityEngine.UI;
using Zenject;

namespace Survival.Widgets.UI.Cells_Controllers
{
    public class UIRegularIAPCell : MonoBehaviour
    {
        [SerializeField] private Image _icon;
        [SerializeField] private UISimpleButton _buyButton;

        [SerializeField] private Text _name;
        [SerializeField] private Text _count;
        [SerializeField] private Text _cost;
        [SerializeField] private Text _sale;
        [SerializeField] private SpecialOffer _specialOffer;

        private Action<Goods> oncClick;
        private Goods _good;

        public void Set(string header, string icon, string dublonCount, string cost, string sale)
        {
            _icon.sprite = Resources.Load<Sprite>(icon);

            _name.text = header;
            _count.text = dublonCount;
            // The dollar sign is the default; the three-argument Set overwrites it with its own
            // currency.
            _cost.text = "$" + cost;
            _sale.text = sale;
        }

        public void Listen(Action<Goods> onSelect, Goods good)
        {
            this._good = good;

            this.oncClick = onSelect;
            this._buyButton.Listen(Click);
        }

        public void Unlisten()
        {
            SetSpecial(false);

            _buyButton.SetType(-1);
            _buyButton.Unlisten();
        }

        /// <summary>
        /// Listen must run first, since the callback is invoked without a null check.
        /// </summary>
        public void Click()
        {
            this.oncClick(_good);
        }

        /// <summary>
        /// The offer type is passed on even when the badge is hidden, and it defaults to None.
        /// </summary>
        public void SetSpecial(bool cond, SpecialOffer.OfferType type = SpecialOffer.OfferType.None)
        {
            _specialOffer.gameObject.SetActive(cond);

            _sale.enabled = cond;
            _specialOffer.SetOffer(type);
        }

        /// <summary>
        /// The uid of the goods the cell sells; Set shows the goods with the price in the currency given.
        /// </summary>
        public string ID { get; set; }

        public void Set(string cost, string currency, Goods good)
        {
            ID = good.Uid;
            // The count shows the reward for one unit and the sale text is blank. Worked case:
            // cost 4.99 with currency € ends as €4.99.
            Set(good.Title, good.Item.ImagePath, good.GetReward(1).ToString(), cost, "");
            _cost.text = currency + cost;
        }
    }
}
