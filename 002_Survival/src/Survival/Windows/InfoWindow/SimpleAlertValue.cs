/*
 * A serializable header and text pair, partial so other declarations may add members.
 */
using System;

namespace Survival.Windows.InfoWindow
{
    [Serializable]
    public partial class SimpleAlertValue
    {
        public string Header;
        public string Text;
    }
}
