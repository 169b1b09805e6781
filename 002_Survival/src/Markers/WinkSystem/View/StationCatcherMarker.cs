using System;
using System.Collections.Generic;
using Markers.WinkSystem.Data;
using Markers.WinkSystem.Interfaces;
using Markers.WinkSystem.StationProgress;
using UnityEngine;
using UnityEngine.UI;

namespace Markers.WinkSystem.View
{
	/// <summary>
	/// Station marker showing a countdown, a progress field, an icon and in-process or done states.
	/// </summary>
	public class StationCatcherMarker : AbstaractStationMarker
	{
		protected override void Init()
		{
		}

		protected override void SetIconAlpha(float alphaIcon)
		{
		}

		public override void SetIcon(string iconName)
		{
		}

		protected override void PostLateUpdate()
		{
		}

		/// <summary>
		/// SetData has several overloads: raw seconds plus progress, a StationProgress object that
		/// returns a bool, and a DataFromLongEntry.
		/// </summary>
		public override void SetData(long second, float progress)
		{
		}

		public override bool SetData(Markers.WinkSystem.StationProgress.StationProgress data)
		{
			return default(bool);
		}

		protected override void PostDone(bool isDone)
		{
		}

		public override void SetData(DataFromLongEntry data)
		{
		}

		public override void SetMaterial(Material material)
		{
		}

		protected override void Property()
		{
		}

		public override void ListenStateChange(Action<StateMarker> action)
		{
		}

		[Space]
		[SerializeField]
		private Text _time;

		[SerializeField]
		private Image _icon;

		/// <summary>
		/// Progress bar and icon are delegated to the embedded FieldMarker.
		/// </summary>
		[SerializeField]
		private FieldMarker _field;

		[SerializeField]
		private GameObject[] _bullets;

		[SerializeField]
		private GameObject _inProcess;

		[SerializeField]
		private GameObject _processDone;

		[SerializeField]
		private GameObject _gear;

		[Space]
		[SerializeField]
		private Quaternion _needRotation;

		/// <summary>
		/// Comparer for ordering CellProgress entries.
		/// </summary>
		private class CatcherComparer : IComparer<CellProgress>
		{
			public int Compare(CellProgress x, CellProgress y)
			{
				return 0;
			}
		}
	}
}
