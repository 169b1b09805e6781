/*
 * Runs an opening sequence. Run locks input on mobile, stores the end callback, starts the
 * overridable ShowAnimation and raises MainMenuOnStart. After _waitTime seconds it calls the
 * callback. Stop releases the mobile lock, so each Run on mobile needs a matching Stop.
 */
using System.Collections;
using Survival.Signals;
using Survival.Windows;
using UnityEngine;
using UnityEngine.Events;
using Zenject;

namespace Other
{
	public class Opening : MonoBehaviour
	{
		[SerializeField] 
		protected float _waitTime = 2f;
		[Inject] private readonly LockInput _lockInput;
		[Inject] private readonly ScreenStateChange _stateChange;

		private System.Action _action;
		
		private void Start()
		{
			SetCurrentCanvas();
		}

		public void Run(System.Action endAction)
		{
			if(Application.isMobilePlatform)
				_lockInput.LockedInput();
				
			// A second Run replaces _action, so both pending waits then call the newer callback.
			_action = endAction;
			ShowAnimation();
			StartCoroutine(WaitOpening());
			_stateChange.Invoke(ScreenState.MainMenuOnStart);
		}

		/// <summary>
		/// Empty here; subclasses override it to animate during the wait.
		/// </summary>
		protected virtual void ShowAnimation()
		{
			
		}

		private IEnumerator WaitOpening()
		{
			yield return new WaitForSeconds(_waitTime);
			// A null endAction just ends the wait without a call.
			_action?.Invoke();
		}

		public void Stop()
		{
			if(Application.isMobilePlatform)
				_lockInput.ReLockedInput();
		}

		private void SetCurrentCanvas()
		{
			// Only "GameScene" maps to Game; every other active scene counts as Init.
			switch (SceneManager.GetCurrent())
			{
				case Scenes.Init:
					gameObject.scene.GetRootGameObjects();
					break;
				case Scenes.Game:
					
					break;
			} 
		}

		/// <summary>
		/// The scene running now: the game world, or the start scenes before it.
		/// </summary>
		private static class SceneManager
		{
			public static Scenes GetCurrent() =>
				UnityEngine.SceneManagement.SceneManager.GetActiveScene().name == "GameScene" ? Scenes.Game : Scenes.Init;
		}

		private enum Scenes
		{
			Init,
			Game
		}
	}
}
