/*
 * Each frame, Update runs Locate, which adds up time while the bot is inactive and marks it active
 * once the total reaches _delayFindPlayer. SetBotAsActive forces either state and restarts the
 * timer. Deactivating also hands _player to the locator controller as the new target, so
 * InitializeLocator must run before a false call.
 */
using Il2CppDummyDll;
using Survival.Ai.Components.Interfaces;
using UnityEngine;

namespace Survival.Ai.Components.Behaviour
{
	public class ActiveBotLocator : MonoBehaviour, ILocator, IPause, IBotLocator
	{
		public bool Pause
		{
			set
			{
				base.gameObject.SetActive(!value);
			}
		}

		public void InitializeLocator(ILocatorController locatorController, float radius)
		{
			this._locatorController = locatorController;
		}

		private void OnEnable()
		{
			this.Pause = false;
		}

		private void OnDisable()
		{
			this.Pause = true;
		}

		private void Locate()
		{
			if (!this._isActiveBot)
			{
				this._timeToFindPlayer += Time.deltaTime;
				// Example: with a delay of 2 and frames of 1/60 s, the flag turns on at about the
				// 120th frame, when the sum first reaches 2.
				if (!(this._timeToFindPlayer < this._delayFindPlayer))
				{
					this._isActiveBot = true;
				}
			}
		}

		public void SetBotAsActive(bool active)
		{
			if (active)
			{
				this._isActiveBot = true;
			}
			else
			{
				this._locatorController.SetNewTarget(this._player);
				this._isActiveBot = false;
			}
			// Both branches zero the timer, so a later deactivation always waits the full delay
			// again.
			this._timeToFindPlayer = 0f;
		}

		private void Update()
		{
			this.Locate();
		}

		[FieldOffset(Offset = "0x18")]
		[SerializeField]
		private float _delayFindPlayer;

		[FieldOffset(Offset = "0x1C")]
		private float _timeToFindPlayer;

		[FieldOffset(Offset = "0x20")]
		private bool _isActiveBot;

		[FieldOffset(Offset = "0x28")]
		private ILocatorController _locatorController;

		[FieldOffset(Offset = "0x30")]
		private Transform _player;
	}
}
