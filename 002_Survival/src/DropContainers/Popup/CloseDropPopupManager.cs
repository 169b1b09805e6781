/*
 * Window manager for the closed-drop popup that also implements IPopUp. It keeps the popup view, a
 * back signal, the windows controller, the drop container manager, the item database, advertising,
 * item-removal helpers, extra settings, dublon signals and container data. It also tracks the
 * container currently shown. Private handlers cover dublons, video, a key, success and closing.
 */
namespace DropContainers.Popup {
    public class CloseDropPopupManager : Acme.Gui.Abstractions.AbstractWindowManager, Acme.Gui.Interfaces.IPopUp {
        private readonly CloseDropPopup _view;
        private readonly Acme.Gui.Signals.OnBack _onBack;
        private readonly Acme.Gui.Controllers.WindowsController _windows;
        private readonly DropContainerManager _containerManager;
        private readonly Things.Models.Items _items;
        private readonly DefaultNamespace.AdvertiseShow _advertise;
        private readonly AdvancedShop.Offers.Things.TryRemove.TryRemoveItems _tryRemoveItems;
        private readonly Survival.Signals.RemoveItem _removeItem;
        private readonly DefaultNamespace.ExtraSettings _extraSettings;
        private readonly Dublons.Signals.DublonSignals _dublonSignals;
        private readonly DropContainers.Resource.DropContainersData _containersData;
        /// <summary>
        /// This is the only mutable field; every other dependency is readonly.
        /// </summary>
        private DropContainers.Models.Container _current;
        private const string ItemForOpen = "Key";

        public override void Show() {
        }

        private System.Collections.Generic.List<Things.Models.Item> GetItems() {
            return default(System.Collections.Generic.List<Things.Models.Item>);
        }

        public override void Listen() {
        }

        private void OnDublon() {
        }

        private void Close() {
        }

        private void OnSuccess() {
        }

        private void OnVideo() {
        }

        private void OnKey() {
        }

        private void OnOpenForKey() {
        }

        /// <summary>
        /// Unlike the other handlers, it receives the advertising result.
        /// </summary>
        private void OnOpen(Advertising.Enums.Result advertiseResult) {
        }
    }
}
