/*
 * Badge view that shows an integer as its text label.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Survival.Drag.InventoryTabSwitcher
{
    public class RedMarkerView : MonoBehaviour
    {
        [SerializeField] private Text _value;
        public void Set(int value)
        {
            _value.text = value.ToString();
        }
    }
}
