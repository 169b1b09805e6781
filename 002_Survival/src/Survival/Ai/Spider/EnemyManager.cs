/*
 * Binds one enemy's GameObject and model to the rest of the game. Initialiaze stores both, injects
 * dependencies through the container, fires the create signal and calls StartEnemy. StartEnemy
 * binds the view, posts health stats, picks a brain by the model's AI type and registers that
 * brain with the monster manager. DoDamage passes hits to the model's mortal part with OnDie as
 * the callback. OnDie tears the enemy down, awards experience, logs analytics and kill statistics,
 * and may spawn a drop container. Initialiaze must run before any other member, because they all
 * read the model, the object or injected fields.
 */
using System;
using Acme.Analytics;
using DropContainers;
using JetBrains.Annotations;
using Survival.Ai.Components;
using Survival.Ai.Components.Behaviour;
using Survival.Ai.Components.Interfaces;
using Survival.Ai.Enemy;
using Survival.Ai.Enemy.Interfaces;
using Survival.Ai.Enemy.Models;
using Survival.Ai.Monster;
using Survival.Signals;
using Statistics.Signals;
using UnityEngine;
using Zenject;

namespace Survival.Ai.Spider
{
    public class EnemyManager: IEnemyManager, IDestroy
    {                
        private EnemyModel                         _model;   
        private GameObject                         _obj;
        private DropContainerComponent             _dropContainer;    
        private IEnemyMarker                       _enemyMarker;
        private IEnemyController                   _brain;                   
        private bool                               _isAggressiveNow = false;
        
        [Inject] private MonsterManager            _monsterManager;
        [Inject] private AnalyticsManager          _analytics;
        
        [Inject] protected readonly AddExperience  AddExperience;
        [Inject] private EnemyCreate               _enemyCreate;        
        [Inject] private EnemyDestroy              _enemyDestroy;                                        
        [Inject] private DiContainer               _di;
        [Inject] private StatisticsAdd _statisticsAdd;

        public string GetUid
        {
            get { return _model.Uid; }
        }

        public string GetTruncateUid
        {
            // Keeps the last five characters: a uid of "abcdefgh" becomes "defgh", and a uid
            // shorter than five characters is returned whole.
            get { return _model.Uid.Length >= 5 ? _model.Uid[(_model.Uid.Length - 5)..] : _model.Uid; }
        }

        public EnemyModel GetModel
        {
            get { return _model; }
        }
        
        public GameObject GetObject
        {
            get { return _obj; }
        }                    
        
        #region PUBLIC_FUNCTION

        public void Pause()
        {
            _brain.Pause = true;
        }
        
        public void Resume()
        {
            _brain.Pause = false;
        }

        public void Destroy()
        {      
            // Before Initialiaze the model is null, so Destroy does nothing.
            if(_model == null) return;         
            _enemyDestroy.Fire(this, false);

            _enemyMarker.Remove();
                        
            _brain.Destroy();
            
            // The container exists only if MakeDropContainer produced one. On death it is built
            // after Destroy has already run, so only a later Destroy call removes it.
            _dropContainer?.Destroy();

            _monsterManager.RemoveEnemyAim();
        }
        
        /// <summary>
        /// Uses the health parameters for the model's MonsterLevel, which must be a valid index
        /// into LevelCharacteristics. Fires one statistics signal per stat.
        /// </summary>
        private void InitMonsterHealth(EnemyModel model)
        {
            foreach (var parameter in _model.Definition.HealthParameter
                .LevelCharacteristics[_model.MonsterLevel].Parameters)
            {                                
                _statisticsAdd.Fire(parameter.Stat, parameter.Value);
            }
        }

        public void Initialiaze(GameObject obj, EnemyModel model)
        {                                    
            _obj  = obj;
            _model = model;                        
            // The [Inject] fields stay null until this call, and the create signal on the next
            // line already needs them.
            _di.Inject(this);                   
            
            _enemyCreate.Fire(this);

            StartEnemy();                        
        }
        
        public void StartEnemy()
        {
            // The object must carry a MonsterView; if it doesn't, GetComponent yields null and
            // this line throws.
            _obj.GetComponent<MonsterView>().Init(this);
            
            InitMonsterHealth(_model);

            // Melle gets a SpiderBrain and SpittingMonster gets a SpittingSpiderBrain. Any other
            // type throws before the marker and the monster manager registration are set up.
            switch (_model.Definition.Type)
            {
                case MonsterAiType.Melle:
                   var spiderBrain = new SpiderBrain(this);
                   _brain = spiderBrain;
                break;
                case MonsterAiType.SpittingMonster:                  
                    var spittingSpiderBrain = new SpittingSpiderBrain(this);
                    _brain = spittingSpiderBrain;
                    break;
                default:
                    throw new ArgumentOutOfRangeException();
            }                                   

            _enemyMarker = new EnemyMarker();            
            _enemyMarker.Initialiaze(this);
            // The brain constructor already gave the mover this same MovementSpeed; this line sets
            // it again through the brain.
            _brain.SetSpeed(_model.MovementSpeed);
            _monsterManager.AddEnemy(_brain);
        }

        public void DoDamage(float damage)
        {
            Debug.Log($"<color=green>[JORDAN]</color> {this} <color=yellow>get damage</color>: <b>{damage}</b>" );
         // Every hit clears the monster manager's aim, even a hit on an enemy that is already
         // dead.
         _monsterManager.RemoveEnemyAim();
        
            // Hits on a dead enemy are ignored, and only the mortal part decides when OnDie runs.
            if (_model.ModelMortal.IsAlive())
            {             
                _model.ModelMortal.DoDamage(damage,OnDie);   
            }
        }

        #endregion
        #region PRIVATE_FUNCTION
                
        private void OnDie()
        {
            // Teardown runs first, while the model is still set; the later steps read only the
            // model.
            Destroy();
            
            AddExperience.Fire(_model.Definition.Experience);           
            _analytics.LogMonsterKilled(_model.Definition.Name.Localized(), _model.Definition.Level, _model.MonsterLevel);
            _statisticsAdd.Fire(new Param(new[] { Tag.MONSTERS, Tag.KILLED, Tag.SELF}, Storable.INT, 1));
            // A last killer id equal to the player-hands constant counts as HANDS, and any other
            // id counts as WEAPON. Three counters follow: all kills, kills by that tag, and kills
            // by that tag and the definition's id.
            var killerTag = _model.LastKillerId == BaseID.DAMAGE_FROM_PLAYER_HANDS ? Tag.HANDS : Tag.WEAPON;
            _statisticsAdd.Fire(new Param(new[] { Tag.MONSTERS, Tag.KILLED, Tag.BY, killerTag }, Storable.INT, 1));
            _statisticsAdd.Fire(new Param(new[] { Tag.MONSTERS, Tag.KILLED, Tag.BY, killerTag, Tag.NAME, _model.Definition.ID.Value }, Storable.INT, 1));

            MakeDropContainer();
        }      
        
        private void MakeDropContainer()
        {
            if (_model.Definition.DungeonAi.DropContainer == null) return;

                    
            // Range with ints excludes the maximum, so the roll is 0..99 plus PlayerChance. For
            // example, a roll of 40 with a chance of 15 gives 55.
            var random = UnityEngine.Random.Range(0, 100) + _model.PlayerChance;

            var containerData = _model.Definition.DungeonAi.DropContainer.RandomItemForContainer(random);

            // Null means the roll picked no item, so no container is spawned.
            if (containerData == null)
            {
                return;
            }

            var resCon = Resources.Load<GameObject>(_model.Definition.DungeonAi.DropContainer.PathContainerObject);
            
            // The container is spawned at the origin and then moved to the model's world position.
            var containerObject = Instance.Go(resCon, Vector3.zero);
            containerObject.transform.position = _model.WorldPosition.position;
            
            var dropContainer = containerObject.AddComponent<DropContainerComponent>();
            DropContainerComponent.Settings settings = new DropContainerComponent.Settings()
            {
              Items  = containerData.Value.PartDatas,
              Volume = containerData.Value.Volume,
            };
            dropContainer.InitContainer(settings);
            // Stored so that a later Destroy can remove the container.
            _dropContainer = dropContainer;
        }

        #endregion

        /// <summary>
        /// The manager only stores this flag; other code sets and reads it.
        /// </summary>
        public bool IsAggressiveNow() => _isAggressiveNow;

        public void SetAggressiveNow(bool value)
        {
            _isAggressiveNow = value;
        }
    }
}
