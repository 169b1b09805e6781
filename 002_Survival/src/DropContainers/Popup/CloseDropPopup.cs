/*
 * Sliding-window popup view for a closed drop container. It has an icon with a default sprite, a
 * list of simple item cells as slots, a dublon cost text, and five buttons: close, lockpick,
 * video, free and dublon. Listen takes five actions named after those buttons. Unlisten overrides
 * the base window's version.
 */
namespace DropContainers.Popup {
    public class CloseDropPopup : Survival.Views.UIView.SlidingWindowPrefab {
        [UnityEngine.SerializeField] private UnityEngine.UI.Image _icon;
        [UnityEngine.SerializeField] private System.Collections.Generic.List<DefaultNamespace.AdvancedShop.AdvanceShopPanel.AdditionalPrefabs.UISimpleCell> _slots;
        [UnityEngine.SerializeField] private UnityEngine.Sprite _defaultIcon;
        [UnityEngine.SerializeField] private UnityEngine.UI.Text _dublonCost;
        /// <summary>
        /// The Header attribute only labels the following button fields as "Buttons" in the
        /// inspector.
        /// </summary>
        [UnityEngine.Header("Buttons")] [UnityEngine.SerializeField] private Survival.Widgets.UI.Button.UISimpleButton _closeButton;
        [UnityEngine.SerializeField] private Survival.Widgets.UI.Button.UISimpleButton _lockpickButton;
        [UnityEngine.SerializeField] private Survival.Widgets.UI.Button.UISimpleButton _videoButton;
        [UnityEngine.SerializeField] private Survival.Widgets.UI.Button.UISimpleButton _freeButton;
        [UnityEngine.SerializeField] private Survival.Widgets.UI.Button.UISimpleButton _dublonButton;

        public void SetItems(System.Collections.Generic.List<Things.Models.Item> items) {
        }

        public void ShowFreeButton() {
        }

        public void ShowButtonSet(bool paidPlayer) {
        }

        public void SetDublonCost(int cost) {
        }

        /// <summary>
        /// Takes the icon as a string, not as a sprite.
        /// </summary>
        public void SetIcon(string icon) {
        }

        public void Listen(System.Action onLockpick, System.Action onVideo, System.Action onFree, System.Action onDublon, System.Action onClose) {
        }

        public override void Unlisten() {
        }
    }
}
