using Acme.Analytics;
using Acme.Cloud.DataService.Interfaces;
using Acme.Gui.Controllers;
using Acme.Gui.Signals;
using Adrvertise;
using Containers.Controllers;
using DefaultNamespace;
using DefaultNamespace.Survival.GameOver;
using LoadLevelManager;
using LoadLevelManager.Signals;
using Save;
using Save.Models;
using Spreadsheets.Stepables;
using Spreadsheets.Time;
using Statistics;
using Statistics.Signals;
using Survival.Components;
using Survival.Islands.View;
using Survival.Scales;
using Survival.Scales.Interfaces;
using Survival.Signals;
using Survival.Views;
using System;
using System.Collections.Generic;
using System.Linq;
using Containers.Models;
using Things.Models;
using UnityEngine;
using Zenject;

namespace Survival.Controllers;

public class PlayerManager
{
	// Fields
	private readonly IDataService _dataService;
	private readonly ContainersFactory _container;
	private readonly Items _items;
	private readonly BaseTimeProvider _timeProvider;
	private readonly Survival.Models.StartIngridients _startIngridients;
	private PlayerJson _player;
	private string _isGameUpdate;
	/// <summary>
	/// Static, so one key is shared by every PlayerManager instance and is readable without an
	/// instance.
	/// </summary>
	public static string SAVE_KEY = "player";
	public string OldVersion;
	private const string REPLENISH_KEY = "player.replenish.restore.time";

	// Properties
	public string IsGameUpdate { get; set; }

	/// <summary>
	/// Set when the player is loaded: true when there was no saved player to load.
	/// </summary>
	public bool IsNewPlayer { get; private set; }

	/// <summary>
	/// The player's character on the scene, while there is one.
	/// </summary>
	public DefaultNamespace.Player.Player Player => DefaultNamespace.Player.Player.I;

	/// <summary>
	/// The camera rig that follows the player.
	/// </summary>
	public Cinemachine.CinemachineFreeLook InnerCamera => UnityEngine.Object.FindObjectOfType<Cinemachine.CinemachineFreeLook>();

	// Methods

	/// <summary>
	/// The player loads as it is made, so the containers are there for whoever is made after it.
	/// </summary>
	[Inject]
	private void Initialize()
	{
		Load();
	}

	/// <summary>
	/// The saved player, or a new one (saved at once, as the new game's window does); the containers are built from it.
	/// </summary>
	public void Load()
	{
		_player = LoadData();
		IsNewPlayer = _player == null;
		if (IsNewPlayer)
		{
			_player = Create();
			SaveData();
		}
		_container.Load(_player);
	}

	public PlayerJson LoadData() { return _dataService.Load<PlayerJson>(SAVE_KEY); }

	public void Save()
	{
		_container.Save(_player);
		SaveData();
	}

	/// <summary>
	/// The parameter defaults to null, so callers may omit it.
	/// </summary>
	public void SaveData(PlayerJson playerJson = null) { _dataService.Save(SAVE_KEY, playerJson ?? _player); }

	public void RemoveAllContainers() { _container.RemoveAllContainers(); }

	public PlayerJson GetPlayerJson() { return _player; }

	/// <summary>
	/// A new player: the backpack (15 cells) and the belt (3) holding the starting items, the equipment (a cell for each
	/// ClothType the model wears), and the start recipes.
	/// </summary>
	public PlayerJson Create()
	{
		_player = new PlayerJson
		{
			Level = 1,
			Containers = new List<StorageJson>
			{
				new StorageJson { U = "backpack", C = StartCells(_startIngridients.Backpack, 15) },
				new StorageJson { U = "belt", C = StartCells(_startIngridients.Belt, 3) },
				new StorageJson { U = "equipment", C = StartCells(null, Enum.GetValues(typeof(Survival.Player3d.ClothType)).Length) }
			},
			Container = new CellJson { U = "backpack", Backpack = "backpack" },
			RecipeUids = new List<string>(),
			RecipeTimers = new List<long>()
		};
		SetStartRecipes();
		return _player;
	}

	private static CellData[] StartCells(Ingredient[] items, int size) => Enumerable.Range(0, size)
		.Select(i => items != null && i < items.Length ? new CellData { U = items[i].Thing, Q = items[i].Amount, D = items[i].Durability } : new CellData()).ToArray();

	/// <summary>
	/// The recipes a new player knows: those of the first level that need nothing to open.
	/// </summary>
	public void SetStartRecipes()
	{
		ClearRecipes();
		AddRecipes(_items.Recipes.Where(recipe => recipe.Level <= 1 && string.IsNullOrEmpty(recipe.Requirement))
			.Select(recipe => recipe.Uid).ToArray());
	}

	private void ClearRecipes()
	{
		_player.RecipeUids.Clear();
		_player.RecipeTimers.Clear();
	}

	private void AddRecipes(params string[] uids)
	{
		foreach (var uid in uids.Where(uid => !_player.RecipeUids.Contains(uid)))
		{
			_player.RecipeUids.Add(uid);
			_player.RecipeTimers.Add(0);
		}
	}

	/// <summary>
	/// Keeps when the statuses last replenished, for the time away to count.
	/// </summary>
	public void SaveReplenishRestoreTime() => _dataService.SetLong(REPLENISH_KEY, _timeProvider.GetTime());

	private readonly Dublons.Signals.DublonSignals _dublonSignals;

	/// <summary>
	/// Gives the player dublons (gold under the save's name), saves when asked, and tells the counter the old and new
	/// balance when asked.
	/// </summary>
	public void AddGold(int value, bool save, bool silent) => SetGold(_player.Dublon + value, save, silent);

	public void SubtractGold(int value, bool save, bool silent) => SetGold(_player.Dublon - value, save, silent);

	private void SetGold(int value, bool save, bool silent)
	{
		var old = _player.Dublon;
		_player.Dublon = value;
		if (save)
			SaveData();
		if (!silent)
			_dublonSignals.Refresh.Fire(old, value);
	}
	/// <summary>
	/// The player's level.
	/// </summary>
	public int Level => _player.Level;

	/// <summary>
	/// The player's experience.
	/// </summary>
	public int GetExperience() => (int)_player.CurrentExpirience;

	public PlayerJson MainPlayerState => _player;

	/// <summary>
	/// The player's data as the rename popup loads and saves it; the name sent to the game's server
	/// (none is reached here: the send completes at once); and the player saved again, or kept while
	/// an overflowing change waits.
	/// </summary>
	public PlayerJson LoadPlayerData() => GetPlayerJson();

	public void SavePlayerData(PlayerJson player) => SaveData(player);

	public System.Threading.Tasks.Task UpdateUserInfo(UpdateUserInfoRequest request) => System.Threading.Tasks.Task.CompletedTask;

	public IDisposable UpdateOrKeep(bool overflow)
	{
		if (!overflow)
			SaveData();
		return System.Reactive.Disposables.Disposable.Create(() => SaveData());
	}

	/// <summary>
	/// Takes the price in dublons; the player who has them gets onEnough run.
	/// </summary>
	public void CallTransactionDialog(int price, System.Action onEnough, int cost = 0) => _transactionDublons.RemoveDublons(price, "transaction", onEnough);

	[Inject] private Dublons.Signals.DublonSignals _transactionDublons;

	/// <summary>
	/// The state of the player's hands and body, set at once without a transition.
	/// </summary>
	public PlayerState State { get; private set; }

	public void ForceSetState(PlayerState state) => State = state;

	/// <summary>
	/// While set, the player's movement is held (a shark goes round the raft).
	/// </summary>
	public bool BlockPlayerMovement { get; set; }

	/// <summary>
	/// The player stops hearing the game's pause; this manager listens to none.
	/// </summary>
	public void UnSubscribePause() { }

	/// <summary>
	/// Where the player is (no geo service here: the country stays unknown).
	/// </summary>
	public PlayerAddress Address { get; } = new PlayerAddress();

	public class PlayerAddress
	{
		public string Country = string.Empty;
	}

	/// <summary>
	/// The empty cells of the backpack; the cells a group of items would take (one each); the count of a thing
	/// the player holds (dublons are the player's gold); and items put into a place of the player's.
	/// </summary>
	public int EmptyCellsInBackpack => _container.Storages.TryGetValue("backpack", out var backpack) ? backpack.Count(c => c.IsEmpty()) : 0;

	public int GetItemsOverflow(ItemsForAdd items, ItemLocation location) => items.Items.Count;

	public long ItemsCount(string uid) => uid == Uids.Dublon ? _player.Dublon
		: _container.Storages.Values.Sum(s => s.Where(c => !c.IsEmpty() && c.Thing.Uid.Value == uid).Sum(c => c.Quantity));

	public void AddItems(List<Item> items, ItemLocation location)
	{
		if (!_container.Storages.TryGetValue(location.ToString().ToLower(), out var storage))
			return;
		foreach (var item in items)
			_container.Stack(storage).Put(item.Uid, Math.Max(1, item.Amount));
		SaveData();
	}
}

public class CollectorController : MonoBehaviour
{
	// Fields
	[Inject]
	private PickablesManager _pickables;
	/// <summary>
	/// Zenject fills these fields after the component is created. They are not yet set when Awake
	/// runs on a component instantiated through the container.
	/// </summary>
	[Inject]
	private Items _db;
	[Inject]
	private CollectItems _collect;
	/// <summary>
	/// Hidden in the Inspector but still public, so Unity keeps serializing it and scripts can set
	/// it.
	/// </summary>
	[HideInInspector]
	public string Uid;

	// Methods

	private void OnTriggerEnter(Collider other) { }

	public bool OnCollect(PickableComponent component) { return false; }
}

public class DeathController
{
	// Fields
	private readonly LevelManager _levelManager;
	private readonly Die _die;
	private readonly AnalyticsManager _analytics;
	private readonly SaveGameManager _save;
	private readonly StatisticsManager _statisticsManager;
	private readonly StatisticsInc _statisticsInc;
	private readonly AnalyticsRaft _analyticsRaft;
	private readonly MovementController _movementController;
	private readonly ScoreItemsForGameOver _scoreItemsForGameOver;
	private readonly WindowsController _windows;
	private readonly ICharacteristicManager _characteristicsManager;
	private readonly EffectsManager _effectsManager;
	private readonly LocationGenerator _locationGenerator;
	private readonly Shading _shading;
	private readonly Movement _movement;
	private readonly PlayerLookAt _playerLookAt;

	// Methods

	private void OnDie(string kind)
	{
		// The player's things stay where the player fell, in a drop.
		var items = _scoreItemsForGameOver.PutInDropItemsInventory();
		items.Position = _movement.transform.position;
		items.Rotation = _movement.transform.rotation;
		_dropFromPlayer.Drop(items);
		DeathAnimation();
	}

	/// <summary>
	/// The player falls where he stands: he moves no more, then is killed.
	/// </summary>
	private void DeathAnimation()
	{
		_movementController.Death();
		OnKill();
	}

	/// <summary>
	/// The respawn window opens.
	/// </summary>
	private void OnKill() => _windows.Open<Survival.Windows.RespawnWindowManager>();

	private void EnableDeathAnimation() { }

	private readonly DefaultNamespace.Survival.GameOver.DropFromPlayer.DropFromPlayerManager _dropFromPlayer;

	/// <summary>
	/// The lost constructor: the controller hears the player's death.
	/// </summary>
	[Inject]
	private void Init() => _die.Listen(() => OnDie(nameof(Die)));
}

/// <summary>
/// Unity calls the trigger callbacks only if this object or the other one has a trigger collider.
/// It calls the collision callbacks only when at least one of them has a non-kinematic Rigidbody.
/// </summary>
public class DoorController : MonoBehaviour, IPlayerDetect
{
	// Fields
	[SerializeField]
	private float _openAngle;
	[SerializeField]
	private float _step;
	[SerializeField]
	private float _closeSpeed;
	[SerializeField]
	private AudioSource _audioSource;
	[SerializeField]
	private bool _rightSideOpen;
	private Vector3 _worldForward;
	private Vector3 _worldBack;
	private Quaternion _defaultRotate;
	private Vector3 _localPoint;
	private bool _collide;
	private bool _isPlayerStay;
	private Transform _player;
	private bool _isCollision;
	private bool _isPlayerBlockedDoor;
	private bool _isDestroy;

	// Methods

	private void Start() { }

	private void OnTriggerEnter(Collider other) { }

	private void OnTriggerExit(Collider other) { }

	private void Update() { }

	private void PlaySound() { }

	public void PlayerDetect(bool result) { }

	private void OnDestroy() { }

	private void OnCollisionEnter(Collision other) { }

	private void OnCollisionExit(Collision other) { }

	private bool IsMissing(Collision other) { return false; }
}

public class FloatingItemsManager : IStepable
{
	/// <summary>
	/// Serializable so that Unity can show and store these values, for example in a Zenject
	/// installer.
	/// </summary>
	[Serializable]
	public class Settings
	{
		// Fields
		public Vector3 Speed;
		public float DistanceSpawn;
		public float DistanceDestroy;
	}

	// Fields
	private readonly Settings _settings;
	private readonly PickableSpawner _spawner;
	private readonly Pause _onPause;
	private readonly UnloadLevel _unloadLevel;
	private readonly List<FloatingItemComponent> _items;
	private readonly List<FloatingItemComponent> _remove;
	private bool _isPause;
	private float _distance;

	// Methods

	private void OnPause(bool onPause) { }

	private void OnUnloadLevel() { }

	private void OnSpawn(GameObject instance) { }

	// Properties
	public bool IsPaused { get; }

	public void Step() { }
}

/// <summary>
/// Zenject calls Initialize once, after the container has resolved the constructor dependencies.
/// </summary>
public class GameStarter : IInitializable
{
	// Fields
	private readonly WindowsController _windowsController;
	private readonly ICharacteristicManager _characteristicsManager;
	private readonly SaveGameManager _saveGameManager;
	private readonly EffectsManager _effectsManager;

	// Methods

	/// <summary>
	/// The game opens on the HUD with its panels; the windows of the scene left (the main screen and its
	/// parts) close.
	/// </summary>
	public void Initialize()
	{
		_windowsController.ClearAll();
		_windowsController.Open<Survival.Windows.HudPanelManager>();
	}
}
