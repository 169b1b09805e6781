/*
 * Forwards effect and background calls to the UiEffectPanel, adding the DiContainer the panel
 * needs. The first AddEffect returns the panel itself. The shortest passes a null hint key and
 * do-nothing callbacks. The one taking a container uses the manager's own when given null and
 * returns the new effect's icon image.
 */
using System;
using Survival.Scales.UI;
using Survival.Views.HintStatus.Data;
using Zenject;

namespace Survival.Scales
{
    /// <summary>
    /// Manages the panel of the player's effects.
    /// </summary>
    public class EffectPanelManager
    {
        private readonly UiEffectPanel _panel;
        private readonly DiContainer _container;

        public UiEffectPanel AddEffect(string uid, string icon, float fill, string hintKey, Action<HintStatusDataBase> onHintClick, Action onButtonClick)
        {
            _panel.AddEffect(uid, icon, fill, _container, hintKey, onHintClick, onButtonClick);
            return _panel;
        }

        /// <summary>
        /// Do-nothing callbacks are passed rather than null, so a hint or button click on this
        /// effect simply has no effect.
        /// </summary>
        public UiEffectPanel AddEffect(string uid, string icon, float fill) => AddEffect(uid, icon, fill, null, _ => { }, () => { });

        /// <summary>
        /// The effect's icon image.
        /// </summary>
        public UnityEngine.UI.Image AddEffect(string uid, string icon, float fill, DiContainer di, string hintKey, Action<HintStatusDataBase> onHintClick, Action onButtonClick) =>
            _panel.AddEffect(uid, icon, fill, di ?? _container, hintKey, onHintClick, onButtonClick).Icon;

        public void SetBackGround(string uid, string image, float alpha) => _panel.SetBackGround(uid, image, alpha);

        public void ClearEffect(string uid) => _panel.ClearEffect(uid);

        public void ClearBackground(string uid) => _panel.ClearBackground(uid);
    }
}
