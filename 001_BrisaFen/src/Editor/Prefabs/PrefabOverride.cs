using System;
using UnityEngine;

namespace BrisaFen.Editor.Prefabs
{
	/// <summary>
	/// Allows you to override properties on a prefab. Strings are used to identify properties as you can't serialize references to properties.
	/// </summary>
	[Serializable]
	public partial class PrefabOverride
	{
		#region Fields

		/// <summary>
		/// Unity serializes every one of these slots side by side, whatever type the property has.
		/// Only the path identifies which property the record targets.
		/// </summary>
		[SerializeField] string _path;
		/// <summary>
		/// Reference-type slots (curve, object, string) can stay null. Value-type slots always hold
		/// at least their default, so a zero here cannot be told apart from an unset value.
		/// </summary>
		[SerializeField] AnimationCurve _animationCurveValue;
		[SerializeField] bool _booleanValue;
		[SerializeField] Bounds _boundsValue;
		[SerializeField] Color _colorValue;
		[SerializeField] double _doubleValue;
		[SerializeField] float _floatValue;
		[SerializeField] int _intValue;
		[SerializeField] long _longValue;
		[SerializeField] UnityEngine.Object _objectReferenceValue;
		[SerializeField] Quaternion _quaternionValue;
		[SerializeField] Rect _rectValue;
		[SerializeField] string _stringValue;
		[SerializeField] Vector2 _vector2Value;
		[SerializeField] Vector3 _vector3Value;
		[SerializeField] Vector4 _vector4Value;

		#endregion

		#region Public properties

		/// <summary>
		/// The path to the property on the object. This includes the components name and the path as though it was added to the object plus the name of the property.
		/// </summary>
		public string Path => _path;

		/// <summary>
		/// The new value of the property as an AnimationCurve.
		/// </summary>
		public AnimationCurve AnimationCurveValue => _animationCurveValue;

		/// <summary>
		/// The new value of the property as an bool.
		/// </summary>
		public bool BooleanValue => _booleanValue;

		/// <summary>
		/// The new value of the property as an Bounds.
		/// </summary>
		public Bounds BoundsValue => _boundsValue;

		/// <summary>
		/// The new value of the property as an Color.
		/// </summary>
		public Color ColorValue => _colorValue;

		/// <summary>
		/// The new value of the property as an Double.
		/// </summary>
		public double DoubleValue => _doubleValue;

		/// <summary>
		/// The new value of the property as an Float.
		/// </summary>
		public float FloatValue => _floatValue;

		/// <summary>
		/// The new value of the property as an Int.
		/// </summary>
		public int IntValue => _intValue;

		/// <summary>
		/// The new value of the property as an Long.
		/// </summary>
		public long LongValue => _longValue;

		/// <summary>
		/// The new value of the property as an ObjectReference.
		/// </summary>
		public UnityEngine.Object ObjectReferenceValue => _objectReferenceValue;

		/// <summary>
		/// The new value of the property as an Quaternion.
		/// </summary>
		public Quaternion QuaternionValue => _quaternionValue;

		/// <summary>
		/// The new value of the property as an Rect.
		/// </summary>
		public Rect RectValue => _rectValue;

		/// <summary>
		/// The new value of the property as an String.
		/// </summary>
		public string StringValue => _stringValue;

		/// <summary>
		/// The new value of the property as an Vector2.
		/// </summary>
		public Vector2 Vector2Value => _vector2Value;

		/// <summary>
		/// The new value of the property as an Vector3.
		/// </summary>
		public Vector3 Vector3Value => _vector3Value;

		/// <summary>
		/// The new value of the property as an Vector4.
		/// </summary>
		public Vector4 Vector4Value => _vector4Value;
		#endregion

		#region Obsolete methods

		/// <summary>
		/// Used to update the animation curve value
		/// </summary>
		[Obsolete]
		public void SetValue(AnimationCurve value)
		{
			_animationCurveValue = value;
		}

		/// <summary>
		/// Used to update the bool value
		/// </summary>
		[Obsolete]
		public void SetValue(bool value)
		{
			_booleanValue = value;
		}

		/// <summary>
		/// Used to update the bounds value
		/// </summary>
		[Obsolete]
		public void SetValue(Bounds value)
		{
			_boundsValue = value;
		}

		/// <summary>
		/// Used to update the color value
		/// </summary>
		[Obsolete]
		public void SetValue(Color value)
		{
			_colorValue = value;
		}

		/// <summary>
		/// Used to update the double value
		/// </summary>
		[Obsolete]
		public void SetValue(double value)
		{
			_doubleValue = value;
		}

		/// <summary>
		/// Used to update the float value
		/// </summary>
		[Obsolete]
		public void SetValue(float value)
		{
			_floatValue = value;
		}

		/// <summary>
		/// Used to update the int value
		/// </summary>
		[Obsolete]
		public void SetValue(int value)
		{
			_intValue = value;
		}

		/// <summary>
		/// Used to update the long value
		/// </summary>
		[Obsolete]
		public void SetValue(long value)
		{
			_longValue = value;
		}

		/// <summary>
		/// Used to update the object value
		/// </summary>
		[Obsolete]
		public void SetValue(UnityEngine.Object value)
		{
			_objectReferenceValue = value;
		}

		/// <summary>
		/// Used to update the quaternion value
		/// </summary>
		[Obsolete]
		public void SetValue(Quaternion value)
		{
			_quaternionValue = value;
		}

		/// <summary>
		/// Used to update the rect value
		/// </summary>
		[Obsolete]
		public void SetValue(Rect value)
		{
			_rectValue = value;
		}

		/// <summary>
		/// Used to update the string value
		/// </summary>
		[Obsolete]
		public void SetValue(string value)
		{
			_stringValue = value;
		}

		/// <summary>
		/// Used to update the vector 2 value
		/// </summary>
		[Obsolete]
		public void SetValue(Vector2 value)
		{
			_vector2Value = value;
		}

		/// <summary>
		/// Used to update the vector 3 value
		/// </summary>
		[Obsolete]
		public void SetValue(Vector3 value)
		{
			_vector3Value = value;
		}

		/// <summary>
		/// Used to update the vector 4 value
		/// </summary>
		[Obsolete]
		public void SetValue(Vector4 value)
		{
			_vector4Value = value;
		}

		#endregion
	}
}
