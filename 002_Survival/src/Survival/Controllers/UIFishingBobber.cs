/*
 * Runs a screen-space fishing bobber panel whose session starts with Activate and Listen and ends
 * with Unlisten or Deactivate. Each LateUpdate while the player stands still calls
 * CalculateAction, which toggles between waiting and a short bite window on random timings and
 * reports each change to the catch callback. The same frame scales the touch panel and grows or
 * shrinks the bobber image and button color depending on the bite and the angle between player and
 * bobber, then drives the pulse and arm drawer. Clicks go to the click callback with the fishing
 * flag. _seed serves all of these as both session state and bite threshold.
 */
using Acme.Gui.Abstractions;
using Survival.Drawers;
using Survival.Views;
using Survival.Widgets;
using Survival.Widgets.UI.Button;
using UnityEngine;
using UnityEngine.UI;
using Zenject;

namespace Survival.Controllers {
	public class UIFishingBobber : AbstractPanel {
		[SerializeField] private Image _buttonSprite;
		[SerializeField] private Image _uiSprite;
		[SerializeField] private Image _image;
		[SerializeField] private UISimpleButton _simpleButton;

		[SerializeField] private Color _defaultColor;
		[SerializeField] private Color _actionColor;
		[SerializeField] private AnimationCurve _curve;
		[SerializeField] private PulsingIcon _pulsing;

		[Inject] private Movement _movement;
        [Inject] private FishingDrawer _fishingDrawer;
		[Inject] private ArmsDrawer _arms;

		/// <summary>
		/// Holds 1 after Activate, 0 when idle and -1 once Unlisten has run; after a bite starts,
		/// it holds a millisecond threshold.
		/// </summary>
		private int _seed; 
		private bool _action;

		private Vector3 _defaultScale;
		private Vector3 _endScale;
		private Vector3 _scale;
		private float _angle;
		private Vector3 _playerForward;
		private Vector3 _bobberDirection;
		private float _deltaSize;

		private float _actionTime;
		private float _time;

		private System.Action<bool> _onClick;
		private System.Action<bool> _onCatch;

		private bool _isFishing;

		private bool _isPulse;
		private Camera _cam;
		/// <summary>
		/// The singleton touch panel's scale shows the interactive area: default or stretched scale
		/// while active, and zero while the player moves.
		/// </summary>
		private Transform Touch => LowTouchPanel.Instance.transform;

		private new void Awake() {
			base.Awake();

			_cam = Camera.main;
		}
		
		public void Activate() {
			DefaultValues();
			_seed = 1;
			gameObject.SetActive(true);
		}

		public void Deactivate() {
			_isPulse = false;
			if(_seed > 0) {
				Unlisten();
				_seed = 0;
			}
			gameObject.SetActive(false);
		}
		
		public void Listen(System.Action<bool> onClick, System.Action<bool> onCatch) {
			_action = false;
			_time = Time.time;
			_actionTime = Time.time;
			CalculateAction();
			_scale = _defaultScale;
			_onCatch = onCatch;
			_onClick = onClick;
			_simpleButton.onClick = OnClick;
			Touch.localScale = _defaultScale;
		}

		public void OnClick() {
			Click();
		}

        private void Click() {
            if (_onClick == null)
                return;
            
            _onClick(_isFishing);

            if (_isFishing && (!_fishingDrawer.isAlwaysFishing || _fishingDrawer.Level == 0))
                _pulsing.Pulse();
        }

		public override void Unlisten() {
			if(_seed > 0) {
				_isPulse = false;
				StopAllCoroutines();
				_arms.Deactivate();
				_simpleButton.onClick = null;
				_onClick = null;
				_onCatch = null;
				// A value of -1 marks the listeners as gone, so OnDestroy and LateUpdate skip a
				// second Unlisten; Deactivate then resets it to 0.
				_seed = -1;
			}
		}

		public void StartAnimate() {
			// Stopping first keeps earlier scale or color coroutines from fighting these 0.24 s
			// transitions to scale one and a transparent button.
			StopAllCoroutines();
			StartCoroutine(
				IndependentAnimate.AnimateTransition(
					_image.transform,
					_image.transform.localScale,
					Vector3.one,
					0.24f
				)
			);
			StartCoroutine(
				IndependentAnimate.AnimateColor(
					_buttonSprite,
					_buttonSprite.color,
					new Color(_buttonSprite.color.r, _buttonSprite.color.g, _buttonSprite.color.b, 0f),
					0.24f
				)
			);
			_fishingDrawer.isFishing = false;
		}

		public void FirstFishingAnimate() {
			_image.transform.localScale = Vector3.one;
			_buttonSprite.color = new Color(_buttonSprite.color.r, _buttonSprite.color.g, _buttonSprite.color.b, 0f);
		}

		private void DefaultValues() {
			_isFishing = false;
			_scale = _defaultScale = Vector3.one;
			_angle = 360;
			_deltaSize = 0;
			_actionTime = Time.time;
			_time = Time.time;
			Touch.localScale = _scale;
			
			_image.transform.localScale = _scale;
			_buttonSprite.color = _defaultColor;
			_uiSprite.color = _actionColor;

			// A catch listener still stored from an earlier Listen is told that no bite is active.
			if(_onCatch != null)
				_onCatch(false);
		}

		private void CalculateAction() {
			// Both stored times are in milliseconds; for example, an _actionTime of 10 s and a
			// _time of 5 s give 15000.
			var index = (int) (_actionTime * 1000 + _time * 1000);
			// While a bite is active this returns early until its deadline passes, which ends the
			// bite.
			if(_action && _actionTime > Time.time || !_action && index < _seed && _actionTime > _time) {
				return;
			}

			// Only when a bite starts does the threshold move 4000 to 8499 ms past index; ending a
			// bite keeps it.
			_seed = _action ? _seed : index + Random.Range(4000, 8500);
			_action = !_action;
			_uiSprite.enabled = !_action;
			_endScale = new Vector3( 0.67f, 1.4f, 1);

			if(_onCatch != null)
				_onCatch(_action);
			Touch.localScale = _action ? _endScale : _defaultScale;

			if(_action) {
				// A bite lasts 0.65 to just under 1.2 s: at Time.time 10 the deadline falls
				// between 10.65 and just under 11.2.
				_actionTime = Time.time + Random.Range(650, 1200) / 1000f;
			} else {
				_arms.Deactivate();
			}
		}

        public void SetPosition(Vector3 worldPoint) {         
			transform.position = _cam.WorldToScreenPoint(worldPoint);
		}

		private void LateUpdate() {
			// Both movement checks and an active session are required; otherwise the else branch
			// hides the touch panel and drops _seed from 1 to 0.
			if(IsNoMove(_movement) && _movement.Controller.velocity.sqrMagnitude <= 0.333 && _seed > 0) {
				CalculateAction();
				// Below y 0.9 the scale moves toward _endScale at 8 units per second; at or above
				// it, the scale snaps there.
				if(_scale.y <= 0.9) {
					_scale = Vector3.MoveTowards(_scale, _endScale, 8 * Time.deltaTime);
				} else {
					_scale = _endScale;
				}
				if(Vector3.Distance(_scale, _endScale) > 0) {
					Touch.localScale = _scale;

					_playerForward = (_movement.Controller.transform.position + _movement.ModelTransform.forward * -1);
					_playerForward.y = transform.position.y;
					_bobberDirection = _movement.Controller.transform.position - transform.position;
					// Gives the signed angle in degrees about world up, as seen from the bobber,
					// between the point behind the player and the player.
					_angle = Vector3.SignedAngle(_playerForward - transform.position, _bobberDirection, Vector3.up);

					if(_action || !_action && _angle < - 8) {
						if(
							IsNoMove(_movement) &&
							_buttonSprite.color.a < 1f &&
							(_seed == 0 || _seed == 1 && _actionTime <= Time.time + 0.24f)
							)
						{
							_buttonSprite.color = Color.Lerp(_defaultColor, _actionColor, 5 * Time.deltaTime);
						}

						if(
							(_action || IsNoMove(_movement)) && 
							(_seed == 0 || _seed == 1 && _actionTime <= Time.time + 0.24f) &&
							_image.transform.localScale.x < 1.98f
						)
						{
							// _deltaSize approaches 2 by a tenth of the gap times 1 plus the curve
							// value; with a curve value of 0 it goes 0, 0.2, 0.38, and the image
							// grows by 1 plus _deltaSize per second.
							_deltaSize += (2f - _deltaSize) * (1 + _curve.Evaluate(Random.Range(0.045f, 0.25f))) / 10;

							if(0.67f <= _image.transform.localScale.x) {
								_image.transform.localScale += Vector3.one * (1f + _deltaSize) * Time.deltaTime;
							} else {
								_image.transform.localScale = new Vector3(0.67f, 0.67f, 1f);
							}
						}
					} else {
						if(_action || IsNoMove(_movement)) {
							_deltaSize = 0;
							if(_buttonSprite.color.a >= 0 ) {
								_buttonSprite.color = Color.Lerp(_actionColor, _defaultColor, 5 * Time.deltaTime);
							}
							if(_image.transform.localScale.x > 1f) {
								_image.transform.localScale -= Vector3.one * 1.15f * Time.deltaTime;
							} else {
								_image.transform.localScale = Vector3.one;
							}
						}
						return;
					}

					if(_seed > 0 && _action || !_action && _angle >= - 6) {
						// _isPulse limits the pulse to once until the else branch, Unlisten or
						// Deactivate clears it.
						if(!_isPulse) {
							_isPulse = true;
							_pulsing.Pulse();
						}

						_arms.Activate(this);
					} else {
						_isPulse = false;
						_arms.Deactivate();
					}
				} else {
					// Once _scale sits on _endScale, the button is unbound and, unless Unlisten
					// has already run, the listeners are dropped.
					_simpleButton.onClick = null;
					if(_seed != -1)
						Unlisten();
				}
			} else {
				if(_seed == 1)
					_seed = 0;
				_arms.Deactivate();
				Touch.localScale = Vector3.zero;
				_image.transform.localScale = Vector3.one;
			}
		}

		private void OnDestroy() {
			if(_seed != -1)
				Unlisten();
		}
	
		/// <summary>
		/// The fish caught today, by uid.
		/// </summary>
		public readonly System.Collections.Generic.Dictionary<string, int> TodayRewards = new System.Collections.Generic.Dictionary<string, int>();

		/// <summary>
		/// Fishing on shows the bobber; off hides it.
		/// </summary>
		public void SetState(bool isFishing)
		{
			_isFishing = isFishing;
			if (isFishing)
				Activate();
			else
				Deactivate();
		}

		/// <summary>
		/// Hides the line's mark on the panel.
		/// </summary>
		public void HideLeger() => _uiSprite.enabled = false;

		/// <summary>
		/// The catch is over: the bobber shrinks back.
		/// </summary>
		public void FishingEnd() => StartAnimate();

		/// <summary>
		/// The player stands still: on the ground, not pushed by the sticks.
		/// </summary>
		private static bool IsNoMove(Movement movement) => movement.Grounded && movement.Velocity.sqrMagnitude <= 0.333f;
	}
}
