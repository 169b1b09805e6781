/*
 * Announces an update; only the back press is wired here. While the view exists and is active, a
 * back press clears the back listeners and hides the window. Both branches of OnClose hide with an
 * empty completion.
 */
using System;
using System.Linq;
using Acme.Gui.Abstractions;
using Acme.Gui.Signals;
using Acme.Localization.Controllers;
using Survival.Helpers;
using Acme.Analytics;
using Other;
using Survival.Map;
using Survival.Views;
using Survival.Views.UIView;
using Things;
using UnityEngine;

namespace Survival.Windows{
    public class UpdatesAnnounceManager : AbstractWindowManager {
        
        private readonly UIUpdatesAnnounceView _view;
        private readonly OnBack _onBack;
        private readonly LocalizationManager _localization;
        private readonly AnalyticsManager _analytics;
        private readonly SocialButtonSettings _settings;
        private DateTime _openTime;

        public override void Listen() {
            Debug.Log("JANE DOE | UpdatesAnnounceManager.Listen()");
            _onBack.AddListener(delegate {
                Debug.Log("JANE DOE | UpdatesAnnounceManager.Listen() OnBack()");
                // Unity's object check treats a destroyed view as false, so the press is ignored
                // then as well.
                if (!_view || !_view.gameObject.activeSelf) return;
                _onBack.RemoveListenerAll();
                OnClose();
            });
        }

        private void OnClose() {
            var socials = new[] { TGSocialButton.TOKEN, VKSocialButton.TOKEN, GPSocialButton.TOKEN };
            if (_settings.Settings.Exists(f => socials.Contains(f.Token) && f.IsActive)) {
                Hide(delegate {
                });
            }
            else {
                Hide(delegate { });
            }
        }

        private void OnMore() {
            GameVersion.OpenGooglePlay();
        }
    }
}
