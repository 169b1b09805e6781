/*
 * Keeps a list of live enemies and, each time the player looks, points a HUD panel at the enemy
 * with the smallest GetArea value. Listen subscribes to the look, create and destroy signals,
 * drops enemies that were destroyed in the meantime, and adds any enemies the player's classifier
 * sensor already reports. Create and destroy signals add or remove an enemy and send an analytics
 * event. Unlisten only unsubscribes and keeps the list as it is.
 */
using System.Collections.Generic;
using Acme.Gui.Interfaces;
using Acme.Gui.Signals;
using Adrvertise;
using Statistics;
using Statistics.Signals;
using Survival;
using Survival.Ai.Enemy.Interfaces;
using Survival.Signals;
using Survival.Windows;
using UnityEngine;
using EnemyNotificationSystem.Enum;

namespace EnemyNotificationSystem.Static
{
    public class StaticENSManager: IHud, IPanel
    {
        private readonly UIStaticENSPanel _panel;

        private readonly PlayerLookAt _onLookAt;
        private readonly LockInput _lockInput;
        private readonly EnemyCreate _onCreate;
        private readonly EnemyDestroy _onDestroy;

        private readonly AnalyticsRaft _analyticsRaft;
        private readonly StatisticsInc _statisticsInc;
        private readonly Survival.Views.Movement _movement;
        
        /// <summary>
        /// Enemies are added by create signals and by RefreshList, and removed by destroy signals
        /// or by the prune in Listen.
        /// </summary>
        private List<IEnemyManager> _enemyList = new List<IEnemyManager>();
        private List<float> _enemyDistances;
        private IEnemyManager _nearest;

        private Transform _player;

        private ScreenState _screenState;
        private bool _isListen;

        public string Uid => UidHud.StaticENSManager;

        /// <summary>
        /// The panel counts as paused while listening with no enemies tracked, or while the screen
        /// is paused or input is locked.
        /// </summary>
        public bool IsPaused => (_isListen && _enemyList.Count == 0) || _screenState.paused || _lockInput.stopInput;
        
        public void Attach(Transform parent)
        {
            _panel.Activate();
        }

        public void Detach()
        {
            _panel.Deactivate();
        }
        
        public void Listen()
        {
            // Repeat calls do nothing, so handlers are never subscribed twice.
            if(_isListen)
                return;

            _isListen = true;
            
            _onLookAt.Listen(OnLookAt);
            _onCreate.Listen(OnCreate);
            _onDestroy.Listen(OnDestroy);
            // The player transform is read from the movement view on the first Listen only and
            // then reused.
            _player ??= _movement.transform;
            
            // Enemies destroyed while not listening are dropped, since their destroy signals were missed.
            _enemyList.RemoveAll(e => e == null || (e is UnityEngine.Object o && o == null) || e.GetObject == null);

            // Runs after the prune so that enemies already near the player are tracked even though
            // their create signals were missed.
            RefreshList();
        }

        public void Unlisten()
        {
            if(!_isListen)
                return;

            _isListen = false;
            
            _onLookAt.Unlisten(OnLookAt);
            _onCreate.Unlisten(OnCreate);
            _onDestroy.Unlisten(OnDestroy);
        }

        
        #region Events

        private void OnLookAt()
        {
            // The look is ignored while the animation graph is paused, the screen is paused or
            // input is locked.
            if (_screenState.pauseAnmGraph == 1 | _screenState.paused | _lockInput.stopInput)
            {
                return;
            }
            
            var manager = FindNearest();
            
            // With no enemies tracked, or an enemy immune to LookAt notices, the panel is left
            // unchanged.
            if(manager == null || manager.SenderImmuneService.IsImmuneTo(EnemyNotificationSystemUserStates.LookAt))
                return;
            
            _panel.SetEnemy(manager.Description);
            _panel.SetState(FacingState.behind);
            // The vector runs from the enemy's view to the panel, so it points away from the
            // enemy.
            _panel.SetVector(_panel.transform.position - manager.View.transform.position);
        }

        /// <summary>
        /// Linear scan of the list, starting from the first entry and keeping the enemy with the
        /// smallest GetArea value.
        /// </summary>
        private IEnemyManager FindNearest()
        {
            if(_enemyList.Count == 0)
                return null;

            _nearest = _enemyList[0];

            var areaVal = _nearest.GetArea();
            for (var i = 1; i < _enemyList.Count; i++)
            {
                // Using <= means that on a tie the later entry wins; for areas 3, 2, 2 the third
                // enemy is chosen.
                if (_enemyList[i].GetArea() <= areaVal)
                {
                    _nearest = _enemyList[i];
                    areaVal = _nearest.GetArea();
                }
            }

            return _nearest;
        }

        #endregion

        #region Private

        private void OnCreate(IEnemyManager manager)
        {
            // Each enter and exit event carries the current level number and the enemy's display
            // name.
            _analyticsRaft.SendEventCount("ens_static_enter", _statisticsInc["level.number"], 0, manager.Description.displayName);
            
            _enemyList.Add(manager);
        }

        private void OnDestroy(IEnemyManager manager, bool unloadScene)
        {
            _analyticsRaft.SendEventCount("ens_static_exit", _statisticsInc["level.number"], 0, manager.Description.displayName);
                
            _enemyList.Remove(manager);
        }

        private void RefreshList()
        {
            var statisticSensor = _player.GetComponent<ClassifierSensor<PlayerClassifier>>();

            // Without a classifier sensor on the player, the list is left as it is.
            if (statisticSensor == null)
            {
                return;
            }
            
            foreach (var classification in statisticSensor.GetClassifications())
            {
                // The Contains check keeps an enemy already added by a create signal from being
                // listed twice.
                if (!_enemyList.Contains(classification.Target.GetComponent<IEnemyManager>()))
                {
                    _enemyList.Add(classification.Target.GetComponent<IEnemyManager>());
                }
            }
        }

        private float GetSqrDistance(IEnemyManager manager)
        {
            // The squared distance is enough for comparing distances and avoids a square root.
            return Vector3.SqrMagnitude(manager.View.transform.position - _player.transform.position);
        }

        #endregion
    }
}
