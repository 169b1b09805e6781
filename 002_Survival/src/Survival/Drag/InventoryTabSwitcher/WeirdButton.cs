/*
 * Component that requires a Button on the same GameObject; its Start does nothing.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Survival.Drag.InventoryTabSwitcher
{
    [RequireComponent(typeof(Button))]
    public class WeirdButton : MonoBehaviour
    {
        private void Start()
        {
        }
    }
}
