/*
 * Drives the single health bar view: it shows the bar with the enemy's localized name and health
 * fraction, moves and scales it, and hides it. The view's show or hide is called only when its
 * shown state changes.
 */
using Acme.Localization.Controllers;
using Survival.Helpers;
using Survival.Models;
using Survival.Signals;
using Survival.Controllers;
using Survival.Ai.Enemy.Models;
using Survival.Views;
using UnityEngine;
using Zenject;

namespace DamageSystem.ModernHealthBars
{
    public class ModernHealthBarManager : IHealthBars
    {
        private readonly ModernHealthBarView _view;
        private readonly LocalizationManager _localization;

        public void ShowEnemy(EnemyModel model, float currentHp)
        {
            // The health fraction is clamped to 0..1, so 45 of 60 HP gives 0.75. A max HP of zero
            // or less shows an empty bar instead of dividing by it.
            var hp = model.MaxHP > 0 ? Mathf.Clamp01(currentHp / model.MaxHP) : 0f;
            ShowBar(true);
            _view.Set(_localization.GetText(model.NameKey), hp);
            _view.ShowSecondLine(model.Uid, hp);
        }

        public void SetPosition(Vector3 newPos)
        {
            _view.SetPosition(newPos);
        }

        public void SetScale(float scale)
        {
            _view.transform.localScale = Vector3.one * scale;
        }

        private void ShowBar(bool isShow)
        {
            if (_view.IsShown == isShow)
                return;
            if (isShow)
                _view.Show();
            else
                _view.Hide();
        }

        public void Hide()
        {
            ShowBar(false);
        }
    }
}
