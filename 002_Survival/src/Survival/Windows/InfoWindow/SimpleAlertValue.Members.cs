/*
 * Adds a public Icon sprite field to SimpleAlertValue.
 */
using UnityEngine;

namespace Survival.Windows.InfoWindow
{
    public partial class SimpleAlertValue
    {
        public Sprite Icon;
    }
}
