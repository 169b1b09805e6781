using Survival.Models;
using UnityEngine;

namespace Markers.Models
{
	/// <summary>
	/// The marker's position in the world.
	/// </summary>
	public class Vector3Entry
	{
		private readonly Marker _marker;

		public Vector3Entry(Marker marker)
		{
			_marker = marker;
		}

		public Vector3 GetValue() => _marker.Position;

		public void SetValue(Vector3 value) => _marker.Position = value;
	}

	/// <summary>
	/// How near the marker draws.
	/// </summary>
	public class RadiusEntry
	{
		private readonly Marker _marker;

		public RadiusEntry(Marker marker)
		{
			_marker = marker;
		}

		public float GetValue() => _marker.DrawDistance;
	}

	/// <summary>
	/// Whether the marker stands over an object of the scene rather than on the map.
	/// </summary>
	public class SceneEntry
	{
		public bool IsSceneMarker;
	}

	/// <summary>
	/// The marker shows an arrow toward its target when it is off the screen.
	/// </summary>
	public class ArrowEntry
	{
	}

	/// <summary>
	/// The marker shows an icon.
	/// </summary>
	public class Icon
	{
	}

	/// <summary>
	/// How far the marked work is done, in percent.
	/// </summary>
	public class Percent
	{
		public float Value;

		public float GetValue() => Value;
	}

	/// <summary>
	/// The marked work's length and start (in seconds), and its recipe.
	/// </summary>
	public class Duration : LongEntry
	{
	}

	public class TimeStamp : LongEntry
	{
	}

	public class Recipe : LongEntry
	{
	}
}
