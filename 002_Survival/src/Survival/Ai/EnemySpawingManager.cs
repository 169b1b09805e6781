using Acme.Gui.Signals;
using LoadLevelManager.Signals;
using Spreadsheets.Stepables;
using Survival.Ai.Enemy;
using Survival.Ai.Enemy.Interfaces;
using Survival.Ai.Enemy.Models;
using Survival.Signals;
using Zenject;

namespace Survival.Ai {
	/// <summary>
	/// Spawns sea enemies once per Step and reacts to pause, level unload and enemy-destroy
	/// signals. IsPaused can only be set from inside this class.
	/// </summary>
	public class EnemySpawingManager : IInitializable, IStepable {
		private int _indexForSelectSpawn;

		private readonly EnemyFabric _enemyFabric;
		private readonly Pause _pauseInGame;
		private readonly UnloadLevel _unloadLevel;
		private readonly EnemyDestroy _enemyDestroy;

		/// <summary>
		/// Delay before a shark is resurrected.
		/// </summary>
		private const float TIME_TO_RESURRECT_SHARK = 7f;

		private float _timeFindShark;
		private bool _needCreateZombieTutorialRaft;

		/// <summary>
		/// The sea's first shark is found a while after the level starts, as a killed one comes back.
		/// </summary>
		public void Initialize() {
			Listen();
			_timeFindShark = TIME_TO_RESURRECT_SHARK;
		}

		private void Listen() {
			_pauseInGame.Listen(OnPauseInGame);
			_unloadLevel.Listen(UnloadLevel);
			_enemyDestroy.Listen(OnEnemyDestroy);
		}

		private void UnloadLevel() {
			_pauseInGame.Unlisten(OnPauseInGame);
			_unloadLevel.Unlisten(UnloadLevel);
			_enemyDestroy.Unlisten(OnEnemyDestroy);
			_enemyFabric.DestroyAllEnemies();
		}

		/// <summary>
		/// A shark killed while the level goes on comes back where it was after a while.
		/// </summary>
		private void OnEnemyDestroy(IEnemyManager enemy, bool unloadScene) {
			if (unloadScene || enemy == null || enemy.GetObject == null || !(enemy is EnemyShark.SharkManager)) return;
			_sharkPosition = enemy.GetObject.transform.position;
			_sharkAngles = enemy.GetObject.transform.eulerAngles;
			_timeFindShark = TIME_TO_RESURRECT_SHARK;
		}

		private void OnPauseInGame(bool isPause) { IsPaused = isPause; }

		private void InitialiazeZombieRaft(string questName) { }

		private void CreateZombieTutorialRaft() { }

		/// <summary>
		/// Only this class changes the pause state, so outside code can read it but not set it.
		/// </summary>
		public bool IsPaused { get; private set; }

		public void Step() {
			if (IsPaused || _timeFindShark <= 0) return;
			_timeFindShark -= UnityEngine.Time.deltaTime;
			if (_timeFindShark <= 0)
				_enemyFabric.Create(Constants.Enemies.ARCTIC_SHRAK, _sharkPosition, _sharkAngles);
		}

		private UnityEngine.Vector3 _sharkPosition;
		private UnityEngine.Vector3 _sharkAngles;

		/// <summary>
		/// The shark's event the level listens to.
		/// </summary>
		public void RegisterEvent(string sharkEvent) { _sharkEvent = sharkEvent; }

		private string _sharkEvent;
	}
}
