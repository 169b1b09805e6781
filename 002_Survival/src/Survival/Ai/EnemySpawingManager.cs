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

		public void Initialize() { }

		private void Listen() { }

		private void UnloadLevel() { }

		private void OnEnemyDestroy(IEnemyManager enemy, bool unloadScene) { }

		private void OnPauseInGame(bool isPause) { }

		private void InitialiazeZombieRaft(string questName) { }

		private void CreateZombieTutorialRaft() { }

		/// <summary>
		/// Only this class changes the pause state, so outside code can read it but not set it.
		/// </summary>
		public bool IsPaused { get; private set; }

		public void Step() { }
	}
}
