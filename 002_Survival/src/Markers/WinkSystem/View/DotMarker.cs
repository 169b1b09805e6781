using DG.Tweening;
using UnityEngine;

namespace Markers.WinkSystem.View
{
	/// <summary>
	/// Sprite marker drawn as a dot with a separate rim sprite, each with its own transform.
	/// </summary>
	public class DotMarker : AbstractSpriteMarker
	{
		/// <summary>
		/// Keeps the dot's own material, to go back to from the see-through one.
		/// </summary>
		private void Init()
		{
			if (_isInit)
				return;

			_isInit = true;
			_default = _dot.sharedMaterial;
		}

		public void RimEnable(bool on)
		{
			_rimActive = on;
			_rim.gameObject.SetActive(on);
		}

		public override void SetMaterial(Material material)
		{
			Init();
			_default = material;
			if (!_isThrough)
				_dot.sharedMaterial = material;
		}

		/// <summary>
		/// The see-through material shows the dot behind what stands in front of it.
		/// </summary>
		public void SetThrough(bool on)
		{
			Init();
			_isThrough = on;
			_dot.sharedMaterial = on ? _through : _default;
		}

		public override Vector3 GetPivotPosition()
		{
			return _dotTransform.position;
		}

		/// <summary>
		/// Two LookAt overloads: one aims at a target point, the other takes a squared distance.
		/// </summary>
		public override void LookAt(Vector3 cameraDirection, Vector3 target)
		{
			LookAt(cameraDirection, (target - _dotTransform.position).sqrMagnitude);
		}

		/// <summary>
		/// Virtual so subclasses can add distance-based behaviour to this overload. The dot and its
		/// rim face the camera; the dot shows within the distance limits, and the rim widens with
		/// the distance up to its maximum.
		/// </summary>
		public virtual void LookAt(Vector3 cameraDirection, float sqrDistance)
		{
			if (!_show)
				return;

			_dotTransform.forward = cameraDirection;
			_rimTransform.forward = cameraDirection;
			Show(sqrDistance >= _minSqrDistance && sqrDistance <= _maxSqrDistance);
			if (_rimActive)
				_rimTransform.localScale = Vector3.one * Mathf.Lerp(1f, _maxRim, Mathf.InverseLerp(_minSqrDistance, _maxSqrDistance, sqrDistance));
		}

		/// <summary>
		/// Scales the dot in or out and fades it, once per change.
		/// </summary>
		protected override void Show(bool on)
		{
			if (_isShown == on)
				return;

			_isShown = on;
			ShowUpdate();
		}

		protected void ShowUpdate()
		{
			_scale?.Kill();
			_scale = DOTween.Sequence().Append(_dotTransform.DOScale(_isShown ? 1f : 0f, _time).SetEase(_scaleType));
			DoFade();
		}

		private void DoFade()
		{
			_fade?.Kill();
			var target = _isShown ? _alpha : 0f;
			_fade = DOTween.Sequence().Append(DOTween.To(() => _dot.color.a, a => _dot.color = new Color(_dot.color.r, _dot.color.g, _dot.color.b, a), target, _time).SetEase(_fadeType));
		}

		protected override void Property()
		{
			SetProperty(_dot);
			SetProperty(_rim);
		}

		[SerializeField]
		protected float _maxRim;

		[SerializeField]
		private Material _through;

		private Material _default;

		[SerializeField]
		private Transform _dotTransform;

		[SerializeField]
		protected SpriteRenderer _dot;

		[SerializeField]
		private Transform _rimTransform;

		[SerializeField]
		protected SpriteRenderer _rim;

		[SerializeField]
		private float _time;

		/// <summary>
		/// Scale and fade use separate eases so each tween's curve can be tuned on its own.
		/// </summary>
		[SerializeField]
		private Ease _scaleType;

		[SerializeField]
		private Ease _fadeType;

		[SerializeField]
		protected float _alpha;

		private bool _isInit;

		private bool _rimActive;

		private bool _isThrough;

		private bool _isShown = true;

		/// <summary>
		/// Scale and fade sequences are held apart so one can be replaced without touching the
		/// other.
		/// </summary>
		private global::DG.Tweening.Sequence _scale;

		private global::DG.Tweening.Sequence _fade;

		/// <summary>
		/// The kind of place the dot marks on the map.
		/// </summary>
		public string MapMarkType;

		/// <summary>
		/// Shows the dot itself, or only what is around it.
		/// </summary>
		public void SetDot(bool on) => _dot.gameObject.SetActive(on);

		/// <summary>
		/// Lifts the dot's sprite above the station icon it stands with.
		/// </summary>
		public void RaiseSprite() => _dotTransform.localPosition += Vector3.up * 0.35f;
	}
}
