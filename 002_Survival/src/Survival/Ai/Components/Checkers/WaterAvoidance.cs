using Il2CppDummyDll;
using Survival.Ai.Components.Interfaces;
using Survival.Signals;
using UnityEngine;

namespace Survival.Ai.Components.Checkers
{
	public class WaterAvoidance : ICheck
	{
		private void SetPlayerSwiming(bool swiming)
		{
			this._playerSwiming = swiming;
			// The linked object is hidden while the player swims and shown again when they stop.
			this._gameObject.SetActive(!swiming);
		}

		public bool Check()
		{
			// Same as !_playerSwiming: the check passes only while the player is not swimming.
			return this._playerSwiming ^ true;
		}

		[FieldOffset(Offset = "0x10")]
		private PlayerOutRaft _playerOutRaft;

		[FieldOffset(Offset = "0x18")]
		private GameObject _gameObject;

		[FieldOffset(Offset = "0x20")]
		private bool _playerSwiming;

		/// <summary>
		/// Follows the player's swimming (the player out of the raft) for the object it hides.
		/// </summary>
		public WaterAvoidance(PlayerOutRaft playerOutRaft, GameObject gameObject)
		{
			this._playerOutRaft = playerOutRaft;
			this._gameObject = gameObject;
			this._playerOutRaft.Listen(this.SetPlayerSwiming);
		}
	}
}
