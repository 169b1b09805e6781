/*
 * Create opens AlertPopupManager with the stored key through an OpenSignal on
 * EnvironmentContext.Container. Only when an accept action was set does it then resolve
 * UIAlertPopup from the same container and add the action to its CenterButton's click listeners.
 */
using System;
using Acme.Gui.Signals;
using Survival.Views.UIView;
using Survival.Windows;

namespace Helpers
{
    /// <summary>
    /// Alerts made in steps: the alert popup with a text, and what its button does besides closing it.
    /// </summary>
    public static class DialogManager
    {
        public static AlertWindow CreateAlertWindow() => new AlertWindow();

        public class AlertWindow
        {
            private string _text;
            private Action _onAccept;

            /// <summary>
            /// Returns this so calls chain:
            /// CreateAlertWindow().SetLocalizationText(key).EnableAccept(a).Create().
            /// </summary>
            public AlertWindow SetLocalizationText(string key)
            {
                _text = key;
                return this;
            }

            public AlertWindow EnableAccept(Action onAccept)
            {
                _onAccept = onAccept;
                return this;
            }

            public void Create()
            {
                new OpenSignal<AlertPopupManager, string>(EnvironmentContext.Container).Open(_text);
                if (_onAccept != null)
                    EnvironmentContext.Container.Resolve<UIAlertPopup>().CenterButton.onClick.AddListener(() => _onAccept());
            }
        }
    }
}
