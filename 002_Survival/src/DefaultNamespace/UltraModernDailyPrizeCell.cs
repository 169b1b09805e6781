/*
 * Cell in the daily prize window that shows an item icon and quantity, and switches between its
 * opened and closed visuals.
 */
using UnityEngine;
using UnityEngine.UI;

namespace DefaultNamespace
{
    public class UltraModernDailyPrizeCell : MonoBehaviour
    {
        [SerializeField] private GameObject _open;
        [SerializeField] private GameObject _closed;
        [SerializeField] private Image _icon;
        [SerializeField] private Text _quantity;
        
        public void Set(Sprite icon, int quantity)
        {
            _icon.sprite = icon;
            _quantity.text = quantity.ToString();
        }

        public void Enable(bool isEnable)
        {
            // The two objects are always toggled to opposite states, so exactly one of them is
            // visible.
            _open.SetActive(isEnable);
            _closed.SetActive(!isEnable);
        }
    }
}
