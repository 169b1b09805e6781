/*
 * Turns a clicked alert action into a game response. Act opens the journal, opens crafting for the
 * recipe whose id is the parameter, or points the player's view at a target. Click types other
 * than these three are ignored.
 */
using System.Resources;
using Acme.Gui.Controllers;
using JetBrains.Annotations;
using Survival.Ai.Enemy;
using Survival.Ai.Enemy.Interfaces;
using Survival.Signals;
using Survival.Windows;
using Things.Models;
using UnityEngine;

namespace DefaultNamespace
{
    public class AlertActions
    {
        private readonly ScreenStateChange _screenState;
        private readonly WindowsController _windows;
        private readonly Items _itemsDb;
        private readonly EnemyFabric _enemyFabric;
        private readonly PlayerLookAt _lookAt;

        public void Act(AlertActionClickType type, string parameter)
        {
            switch (type)
            {
                case AlertActionClickType.OpenJournal: 
                    ClickOnOpenJournal(parameter);
                    break;
                case AlertActionClickType.Craft: 
                    ClickOnCraft(parameter);
                    break;
                case AlertActionClickType.LookAt: 
                    ClickOnLookAt(parameter);
                    break;
            }
        }
        
        /// <summary>
        /// The parameter is not used here.
        /// </summary>
        private void ClickOnOpenJournal(string parameter) =>
            _windows.OpenJournal();
        
        private void ClickOnCraft(string parameter) =>
            _windows.OpenCraft(_itemsDb.GetData<Recipe>(parameter));

        /// <summary>
        /// Only the parameter "Enemy" is handled. It takes the Raider prefab's IEnemyManager and
        /// shows its id, icon transform, description and snap offset. Any other parameter does
        /// nothing.
        /// </summary>
        private void ClickOnLookAt(string parameter)
        {
            switch (parameter)
            {
                case "Enemy": ShowEnemy(_enemyFabric.GetEnemyPrefab(EnemyType.Raider).GetComponent<IEnemyManager>()); break;
            }
        }

        private void ShowEnemy(IEnemyManager enemy) => 
            _lookAt.ShowTarget(enemy.Data.Id, enemy.Icon.ViewTransform, enemy.Data.Description, enemy.Icon.SnapOffset);
    }
}
