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
			_field.Set();
			PostDone(false);
		}

		protected override void SetIconAlpha(float alphaIcon)
		{
			_icon.color = new Color(_icon.color.r, _icon.color.g, _icon.color.b, alphaIcon);
		}

		public override void SetIcon(string iconName)
		{
			_icon.sprite = Acme.Extensions.ObjectExtensions.LoadSprite(iconName);
			_field.SetIcon(iconName);
		}

		/// <summary>
		/// The marker keeps the turn it needs, whatever its parent's.
		/// </summary>
		protected override void PostLateUpdate()
		{
			transform.rotation = _needRotation;
		}

		/// <summary>
		/// SetData has several overloads: raw seconds plus progress, a StationProgress object that
		/// returns a bool, and a DataFromLongEntry. The time shows as minutes and seconds.
		/// </summary>
		public override void SetData(long second, float progress)
		{
			var span = TimeSpan.FromSeconds(Math.Max(0, second));
			_time.text = $"{(int)span.TotalMinutes:00}:{span.Seconds:00}";
			_field.SetProgress(progress);
		}

		/// <summary>
		/// A bullet for each cell in work, in the order they started; the first one producing gives
		/// the icon and the time. False when none is producing.
		/// </summary>
		public override bool SetData(Markers.WinkSystem.StationProgress.StationProgress data)
		{
			var cells = new List<CellProgress>(data.Cells);
			cells.RemoveAll(x => x.IsEmpty);
			cells.Sort(new CatcherComparer());
			for (var i = 0; i < _bullets.Length; i++)
				_bullets[i].SetActive(i < cells.Count);

			var working = cells.Find(x => x.IsProduсe);
			PostDone(working == null && cells.Count > 0);
			if (working == null)
				return false;

			SetIcon(working.Icon);
			SetData(working.Minutes * 60 + working.Second, working.Progress);
			return true;
		}

		protected override void PostDone(bool isDone)
		{
			_processDone.SetActive(isDone);
			_inProcess.SetActive(!isDone);
			_gear.SetActive(!isDone);
		}

		/// <summary>
		/// The time left until the timestamp plus the duration (in seconds), and the part done.
		/// </summary>
		public override void SetData(DataFromLongEntry data)
		{
			var left = data.Timestamp.Value + data.Duration.Value - DateTimeOffset.UtcNow.ToUnixTimeSeconds();
			SetData(left, data.Duration.Value <= 0 ? 1f : 1f - (float)left / data.Duration.Value);
		}

		public override void SetMaterial(Material material)
		{
			_icon.material = material;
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
				return x.CompareTo(y);
			}
		}
	}
}
