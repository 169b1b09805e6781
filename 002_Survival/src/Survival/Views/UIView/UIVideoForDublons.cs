/*
 * Adds no members and reuses all of UIItemsPurchasePopup's behaviour as a separate type.
 */
using UnityEngine;

namespace Survival.Views.UIView
{
    public class UIVideoForDublons : UIItemsPurchasePopup
    {
    }
}
