using UnityEngine;

namespace Helpers.Bezier
{
	public enum PointType
	{
		Local,
		World
	}

	public enum PivotType
	{
		Start,
		Center,
		Stretch
	}

	public enum ScaleType
	{
		X,
		Y,
		XY
	}

	public enum FaceType
	{
		X,
		Y,
		Z
	}

	/// <summary>
	/// A flat strip showing an image: its own object, facing along an axis and stretched to its size.
	/// </summary>
	public class Ribbon
	{
		private readonly GameObject _gameObject;
		private readonly SpriteRenderer _renderer;
		private readonly PointType _pointType;
		private readonly PivotType _pivot;
		private readonly ScaleType _scale;
		private readonly FaceType _face;
		private readonly float _size;

		public Ribbon(PointType pointType, PivotType pivot, ScaleType scale, FaceType face, float size, bool hidden)
		{
			_pointType = pointType;
			_pivot = pivot;
			_scale = scale;
			_face = face;
			_size = size;
			_gameObject = new GameObject("Ribbon");
			_gameObject.SetActive(!hidden);
			_renderer = _gameObject.AddComponent<SpriteRenderer>();
		}

		public Transform transform => _gameObject.transform;

		public Sprite Image
		{
			get => _renderer.sprite;
			set => _renderer.sprite = value;
		}

		public Material Material
		{
			get => _renderer.sharedMaterial;
			set => _renderer.sharedMaterial = value;
		}

		/// <summary>
		/// Turns the strip to face its axis and stretches it to its size (from its centre, or from its
		/// start for a start pivot).
		/// </summary>
		public void RefreshVertexNormal()
		{
			transform.localRotation = _face == FaceType.Z ? Quaternion.identity
				: _face == FaceType.Y ? Quaternion.Euler(90, 0, 0) : Quaternion.Euler(0, 90, 0);
			var scale = Vector3.one;
			if (_scale != ScaleType.Y) scale.x = _size;
			if (_scale != ScaleType.X) scale.y = _size;
			transform.localScale = scale;
			if (_pivot == PivotType.Start)
				transform.localPosition += transform.localRotation * new Vector3(_size / 2, 0, 0);
		}
	}
}
