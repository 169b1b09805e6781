/*
 * Plays the damage effect on the HUD damage panel for both plain and positional damage signals,
 * ignoring the damage kind, amount and position. Listen and Unlisten are guarded by _listen, so
 * each subscription is added once, and Detach detaches the view before unsubscribing.
 */
using System;
using Acme.Analytics;
using Acme.Gui.Interfaces;
using Spreadsheets.Time;
using Statistics;
using Survival.Common;
using Survival.Signals;
using Survival.Views.Panels;
using Survival.Views.UIView;
using Zenject;

namespace Survival.Windows.Panels
{
    public class HudDamageManager : IHud, IPanel
    {
        public string Uid => DefaultScreenTypes.HudDamage.ToLowerInvariant();

        private readonly UIHudDamagePanel _view;
        private readonly Damage _onDamage;
        private readonly DamageWithPosition _onZoneDamage;
        
        private bool _listen;

        public void Attach(UnityEngine.Transform parent)
        {
            _view.Attach(parent, -1);
        }

        public void Detach()
        {
            _view.Detach();
            Unlisten();
        }

        public void Listen()
        {
            if (_listen)
            {
                return;
            }
            
            _onDamage.AddListener(OnDamage);
            _onZoneDamage.AddListener(OnDamageZone);

            _listen = true;
        }

        public void Unlisten()
        {
            if (_listen == false)
            {
                return;
            }
            
            _onDamage.RemoveListener(OnDamage);
            _onZoneDamage.RemoveListener(OnDamageZone);

            _listen = false;
        }

        /// <summary>
        /// Every damage event triggers the same view effect, whatever the value of activeDamage.
        /// </summary>
        private void OnDamage(bool activeDamage, string damage, int amount)
        {
            _view.OnDamage();
        }

        private void OnDamageZone(string damage, int amount, UnityEngine.Vector3 position)
        {
            _view.OnDamage();
        }
    }
}
