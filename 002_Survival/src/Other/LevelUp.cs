/*
 * Shows a level-up banner. Show writes the text, opens SplashView, hides its cursor and blocks
 * further calls. One second later it fires a random animation trigger. Update then waits for the
 * animator to leave the "lvup_end" state, and at that point it unblocks Show, hides the splash and
 * restores the cursor.
 */
using System;
using DefaultNamespace.Noise.Helper;
using Survival.Signals;
using Survival.Views.PrimitiveView;
using UnityEngine;
using Acme.Gui.Controllers;
using UnityEngine.UI;
using Zenject;
using Random = UnityEngine.Random;

namespace Other
{
	[RequireComponent(typeof(Animator))]
	public class LevelUp: MonoBehaviour
	{
		[SerializeField] private Text _levelText;
		private Animator _animator;
		private bool _pauseShow, _isWaiting;
		private int _level;
		private SplashView _splashView;
		
		[Inject] private WindowsController _windows;
		
		private void Awake()
		{
			_splashView = _windows.GetWindow<SplashView>();
			_animator = GetComponent<Animator>();
			
		}

		public void Show(int level)
		{
			// A level that arrives while a banner is running is dropped, not queued.
			if(_pauseShow)
				return;
			_level = level;
			_levelText.text = $"Level {_level}";
			_windows.Show<SplashView>();
			_splashView._cursor.SetActive(false);
			_pauseShow = true;
			Invoke(nameof(ShowAnimation), 1f);
		}

		private void ShowAnimation()
		{
			// Random.Range(0, 2) returns the integer 0 or 1, so each trigger is picked about half
			// the time.
			_animator.SetTrigger(Random.Range(0, 2) > 0 ? "start" : "start2");
			_isWaiting = true;
		}

		private void Update()
		{
			if (!_isWaiting)
				return;
			// The check passes only while layer 0 is transitioning out of "lvup_end", which marks
			// the animation's end.
			if (_animator.IsInTransition(0) && _animator.GetCurrentAnimatorStateInfo(0).IsName("lvup_end"))
			{
				_pauseShow = false;
				_isWaiting = false;
				_windows.Hide<SplashView>();
				_splashView._cursor.SetActive(true);
			}
		}
		/// <summary>
		/// It is true from the trigger until the end is detected, but not during the first
		/// one-second delay.
		/// </summary>
		public bool IsAnimate() => _isWaiting;
	}
}
