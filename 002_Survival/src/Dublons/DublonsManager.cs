/*
 * Keeps the player's dublons in step with the dublon signals. Initialize caches the player json
 * and subscribes the add, subtract and OnGetted handlers; Dispose removes them. Subtracting checks
 * the cached balance. With enough, it subtracts through the player manager, runs onEnough and
 * tracks the spend and the new balance. Without enough, it dispatches OpenDublonsOffer, which
 * DublonOffersManager handles. The delayed variant asks for confirmation in a dialog before
 * subtracting. Adding goes through the player manager's AddGold and tracks the gain.
 */
namespace Dublons
{
    using System;
    using Adrvertise;
    using Dublons;
    using Dublons.Signals;
    using Save.Models;
    using SimpleJSON;
    using Survival.Controllers;
    using Zenject;

    public class DublonsManager : IInitializable, IDisposable
    {
        private readonly DublonSignals _signals;
        private readonly AnalyticsRaft _analyticsRaft;
        private readonly PlayerManager _playerManager;
        /// <summary>
        /// Cached in Initialize; every balance check reads this object, so no handler can run
        /// before Initialize.
        /// </summary>
        private PlayerJson _player;

        public void Initialize()
        {
            this._player = this._playerManager.GetPlayerJson();
            this._signals.SubtractDublons += OnSubtractDublons;
            this._signals.AddDublons += OnAddDublons;
            this._signals.OnGetted.Listen(OnGetted);
        }

        public void Dispose()
        {
            this._signals.SubtractDublons -= OnSubtractDublons;
            this._signals.AddDublons -= OnAddDublons;
            this._signals.OnGetted.Unlisten(OnGetted);
        }

        /// <summary>
        /// Dublons bought in the shop (or given) reach the player's gold.
        /// </summary>
        private void OnGetted(DublonOperation operation) => OnAddDublons(operation.Amount, "shop");

        private void OnSubtractDublons(int value, Action onEnough, Action onNotEnough, string placement)
        {
            // Example: with a balance of 10, a value of 10 is enough and a value of 11 opens the
            // offer instead.
            if (this._player.Dublon >= (long) value)
            {
                this._playerManager.SubtractGold(value, false, false);
                onEnough?.Invoke();
                // Spending is tracked as a negative value, so spending 5 logs -5. The balance is
                // read after SubtractGold has run.
                this._analyticsRaft.Track("TRMS.coins_d.get", new JSONObject
                    {
                        ["value"] = (JSONNode)(-value),
                        ["enter_point"] = (JSONNode)placement
                    })
                    .Track("TRMS.coins_d.balance", new JSONObject
                    {
                        ["value"] = (JSONNode)(-value),
                        ["balance"] = (JSONNode)this._player.Dublon,
                        ["enter_point"] = (JSONNode)placement,
                        ["currency"] = (JSONNode)"dublons"
                    });
            }
            else
            {
                // While the dublons info dialog is visible the request is dropped entirely, and
                // onNotEnough is not called.
                if (ViewInfoDialog.DublonsViewInfoDialog.Visible)
                    return;
                // The offer is requested with the current balance, not the price. With a balance
                // of 30 and a price of 50, the offer lookup uses 30.
                this.OpenOffer((int) this._player.Dublon, placement);
                onNotEnough?.Invoke();
            }
        }

        private void OnDelayedSubstractDublons(int value, Action<Action> onEnough, Action onYes, string placement)
        {
            // Stays null unless the bazooka window was minimized; it is handed to onEnough so the
            // caller can restore that window.
            Action onCancel = null;
            if (this._player.Dublon >= (long) value)
            {
                BazookaWindowManager manager = Survival.Gui.GuiController.Controller.Windows.Get<BazookaWindowManager>();
                // A visible bazooka window is minimized while the dialog is open, and onCancel
                // brings it back.
                if (manager != null && manager.BazookaWindow.Visible)
                {
                    manager.BazookaWindow.MinimizeWindow();
                    onCancel = () => { manager.BazookaWindow.UnminimizeWindow(); };
                }

                // The balance is checked when the dialog opens; nothing is subtracted until Yes is
                // pressed.
                ViewInfoDialog.DublonViewInfoDialog().SetCount(value)
                    .SetAnimate(true, true)
                    .OnYes(() =>
                    {
                        // onYes runs before the subtraction, and onEnough runs after it with the
                        // restore action.
                        onYes?.Invoke();
                        this._playerManager.SubtractGold(value, false, false);
                        onEnough?.Invoke(onCancel);
                        this._analyticsRaft.Track("TRMS.coins_d.get", new JSONObject
                            {
                                ["value"] = (JSONNode) (-value),
                                ["enter_point"] = (JSONNode) placement
                            })
                            .Track("TRMS.coins_d.balance", new JSONObject
                            {
                                ["value"] = (JSONNode) (-value),
                                ["balance"] = (JSONNode) this._player.Dublon,
                                ["enter_point"] = (JSONNode) placement,
                                ["currency"] = (JSONNode) "dublons"
                            });
                    })
                    .OnNo(() =>
                    {
                        // Here the offer is requested with the price itself, unlike the not-enough
                        // path, which uses the balance.
                        this.OpenOffer(value, placement);
                        onCancel?.Invoke();
                    })
                    .OnCancel(() =>
                    {
                        onCancel?.Invoke();
                        // The placement string fills slot_index, neighbor_id and type alike.
                        this._analyticsRaft.Track("TRMS.neighbor_payment.custom", new JSONObject
                        {
                            ["state"] = (JSONNode)"cancel_dublon",
                            ["slot_index"] = (JSONNode)placement,
                            ["neighbor_id"] = (JSONNode)placement,
                            ["type"] = (JSONNode)placement,
                            ["action"] = (JSONNode)"neighbours"
                        });
                    })
                    .Show();
            }
            else
            {
                // The same dialog guard as above; this branch has no not-enough callback.
                if (ViewInfoDialog.DublonsViewInfoDialog.Visible)
                    return;
                this.OpenOffer((int) this._player.Dublon, placement);
            }
        }

        private void OnAddDublons(int value, string placement)
        {
            // Writes the amount to the Unity console.
            UnityEngine.Debug.Log(value);
            this._playerManager.AddGold(value, false, false);
            // A gain is tracked as a positive value, with the balance read after AddGold.
            this._analyticsRaft.Track("TRMS.coins_d.get", new JSONObject
                {
                    ["value"] = (JSONNode)value,
                    ["enter_point"] = (JSONNode)placement
                })
                .Track("TRMS.coins_d.balance", new JSONObject
                {
                    ["value"] = (JSONNode)value,
                    ["balance"] = (JSONNode)this._player.Dublon,
                    ["enter_point"] = (JSONNode)placement,
                    ["currency"] = (JSONNode)"dublons"
                });
        }

        private void OpenOffer(int coinsCount, string placement)
        {
            // DublonOffersManager.Open listens to this signal and looks for an offer whose value
            // equals coinsCount.
            this._signals.OpenDublonsOffer.Dispatch(coinsCount, placement);
        }
    }
}
