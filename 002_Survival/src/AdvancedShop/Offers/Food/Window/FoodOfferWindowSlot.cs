/*
 * Unity component for one slot of the food offer window, holding serialized references to a header
 * text, two icon images and a quantity text.
 */
using UnityEngine;
using UnityEngine.UI;

namespace AdvancedShop.Offers.Food.Window
{
    public class FoodOfferWindowSlot : MonoBehaviour
    {
        [SerializeField] private Text _header;
        [SerializeField] private Image _icon;
        [SerializeField] private Image _iconMini;
        [SerializeField] private Text _quantity;

        public void Set(string header, string icon, int quantity)
        {
        }
    }
}
