using System;
using Acme.Gui.Signals;
using Il2CppDummyDll;
using Survival.GlobalMap.Data;
using Survival.GlobalMap.MapView.MapGenerator;
using Survival.Islands.Data;
using Zenject;

namespace Survival.GlobalMap.MapView.MapWindowView
{
	// Token: 0x020006FD RID: 1789
	public class MapWindowManager : IInitializable
	{
		/// <summary>
		/// ShowInitial is registered with the global map manager, which calls it when the map is
		/// shown.
		/// </summary>
		public void Initialize()
		{
			this._globalMapManager.AddInShow(this.ShowInitial);
		}

		public void Show()
		{
			this._mapGenerator.Show(true);
		}

		private void ShowInitial()
		{
			this.Show();
		}

		private void CreateBots()
		{
		}

		public void Listen(Action<int> onEnemyClick, Action<int> onIslandClick, Action<int> onAnchorClick)
		{
			this._onEnemyClick = onEnemyClick;
			this._onIslandClick = onIslandClick;
			this._onAnchorClick = onAnchorClick;
			this._mapGenerator.ListenButton(onAnchorClick, onIslandClick, onEnemyClick);
		}

		private bool IsOpen()
		{
			return this._mapGenerator.gameObject.activeSelf;
		}

		public void OnClose()
		{
			// "Loading" is hidden only when the map window is not open.
			if (!this.IsOpen())
			{
				this._globalMapManager.Hide("Loading");
			}
		}

		// Token: 0x04001E25 RID: 7717
		private readonly global::Other.Sun _sun;

		// Token: 0x04001E26 RID: 7718
		private readonly MapIslandGenerator _mapGenerator;

		// Token: 0x04001E27 RID: 7719
		private readonly Pause _pause;

		// Token: 0x04001E28 RID: 7720
		private readonly Survival.GlobalMap.Data.IslandsSystem _islandsSystem;

		// Token: 0x04001E29 RID: 7721
		private readonly IslandPrefabs _islandPrefabs;

		// Token: 0x04001E2A RID: 7722
		private readonly GlobalMapManager _globalMapManager;

		// Token: 0x04001E2B RID: 7723
		private Action<int> _onEnemyClick;

		// Token: 0x04001E2C RID: 7724
		private Action<int> _onIslandClick;

		// Token: 0x04001E2D RID: 7725
		private Action<int> _onAnchorClick;

		// Token: 0x04001E2E RID: 7726
		private bool _isNeedForPauseOnInitialize;

		/// <summary>
		/// Opens the map on the islands given.
		/// </summary>
		public void Open(MapWindowOpenData data) => Show();

		public void Close() => this._mapGenerator.Show(false);

		/// <summary>
		/// The map panel's listeners: the map's enemy, island and anchor buttons reach theirs.
		/// </summary>
		public void ListenMapWindows(Action _onSettings, Action<MapPoint> _onMapComponent, Action<bool> _onSwim,
			Action<int> _onIsland, Action<int> _onAnchor, Action<int> _onEnemy) => Listen(_onEnemy, _onIsland, _onAnchor);

		public void UnlistenMapWindows() => this._mapGenerator.Unlisten();
	}
}
