/*
 * A scroll-rect companion with an injected hint-status manager; its scroll handler takes the
 * scroll position and does nothing with it.
 */
using UnityEngine;
using UnityEngine.UI;
using Zenject;
using Survival.Views.HintStatus;

namespace DefaultNamespace.ModernShop
{
    [RequireComponent(typeof(ScrollRect))]
    public class ModernShopScrollRect : MonoBehaviour
    {
        [Inject] private HintStatusManager _hintStatus;

        public void OnScroll(Vector2 len)
        {
        }
    }
}
