/*
 * Open stores the data and shows its amount. The view's yes button asks AdvertiseShow for a
 * rewarded ad, and the other button only hides the popup. Only a Success result gives data.Value
 * donat dublons, calls data.OnYes and hides the popup.
 */
using Acme.Gui.Abstractions;
using Acme.Gui.Interfaces;
using Advertising.Enums;
using DefaultNamespace;
using Dublons.Signals;
using Survival.Views.UIView;

namespace Survival.Windows
{
    /// <summary>
    /// Offers dublons for a rewarded video: the dublons come when the video is watched.
    /// </summary>
    public class VideoForDublonsManager : AbstractWindowManager, IOpen<ItemsPurchasePopupManager.Data>, IPopUp
    {
        private readonly UIVideoForDublons _view;
        private readonly AdvertiseShow _advertiseShow;
        private readonly DublonSignals _dublonSignals;

        private ItemsPurchasePopupManager.Data _data;

        public void Open(ItemsPurchasePopupManager.Data data)
        {
            // Kept for OnVideo, which runs later, when the ad finishes, and reads the amount from
            // it.
            _data = data;
            _view.Refresh(data.Value);
        }

        public override void Listen() => _view.Listen(OnYes, () => Hide());

        public override void Unlisten() => _view.Unlisten();

        private void OnYes() => _advertiseShow.RewardedAd("FreeCoins", OnVideo);

        private void OnVideo(Result result)
        {
            // Any other result leaves the popup open and gives nothing.
            if (result != Result.Success)
                return;

            _dublonSignals.GiveDublons(UI.MoneyType.Donat, _data.Value);
            _data.OnYes?.Invoke();
            Hide();
        }
    }
}
