using UnityEngine;
using UnityEngine.UI;

namespace Survival.Widgets
{
    /// <summary>
    /// The image of a bonfire slot's item, with the blink over it.
    /// </summary>
    public class UIBonfireSlotSprite : Image
    {
        public Behaviour _blink;
    }
}
