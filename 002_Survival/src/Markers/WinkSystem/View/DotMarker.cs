using DG.Tweening;
using UnityEngine;

namespace Markers.WinkSystem.View
{
	/// <summary>
	/// Sprite marker drawn as a dot with a separate rim sprite, each with its own transform.
	/// </summary>
	public class DotMarker : AbstractSpriteMarker
	{
		private void Init()
		{
		}

		public void RimEnable(bool on)
		{
		}

		public override void SetMaterial(Material material)
		{
		}

		public void SetThrough(bool on)
		{
		}

		public override Vector3 GetPivotPosition()
		{
			return default(Vector3);
		}

		/// <summary>
		/// Two LookAt overloads: one aims at a target point, the other takes a squared distance.
		/// </summary>
		public override void LookAt(Vector3 cameraDirection, Vector3 target)
		{
		}

		/// <summary>
		/// Virtual so subclasses can add distance-based behaviour to this overload.
		/// </summary>
		public virtual void LookAt(Vector3 cameraDirection, float sqrDistance)
		{
		}

		protected override void Show(bool on)
		{
		}

		protected void ShowUpdate()
		{
		}

		private void DoFade()
		{
		}

		protected override void Property()
		{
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

		/// <summary>
		/// Scale and fade sequences are held apart so one can be replaced without touching the
		/// other.
		/// </summary>
		private global::DG.Tweening.Sequence _scale;

		private global::DG.Tweening.Sequence _fade;
	}
}
