using UnityEngine;

namespace Survival.Windows.Panels
{
    /// <summary>
    /// Localizes the text of its object (the regular IAPs panel takes it off the price it sets itself).
    /// </summary>
    public class UITextLocalization : MonoBehaviour
    {
    }
}
