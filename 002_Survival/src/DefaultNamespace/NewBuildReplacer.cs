using System.Collections.Generic;
using DefaultNamespace.Data;
using NewBuild;
using UnityEngine;

namespace DefaultNamespace
{
	/// <summary>
	/// Drives select, move and replace of an existing building from cursor input each tick.
	/// </summary>
	public class NewBuildReplacer : INewBuildReplacer
	{
		private readonly NewBuildData _data;
		
		private readonly NewBuildSettings _settings;
		
		private readonly INewBuild _newBuild;
		
		private readonly INewBuildPreview _buildPreview;
		
		private bool _isShow;
		
		private bool _isMove;
		
		private Vector2 _lastCursorPosition;
		
		private bool _isRightSelect;
		
		private UIBuildingHighlight _selected;
		
		private UIBuildingHighlight _lastSelectedObject;
		
		/// <summary>
		/// Copy of the building taken before a move, so ReturnSavedBuilding can restore it if the
		/// move is cancelled.
		/// </summary>
		private NewBuildValue _saveBuilding;
		
		/// <summary>
		/// Constructions hit by the last cast, reused between ticks.
		/// </summary>
		private readonly List<GameObject> _castConstructions;

		public bool IsSelected()
		{
			return default(bool);
		}

		public GameObject Selected()
		{
			return default(GameObject);
		}

		public void Start()
		{
		}

		public void Stop()
		{
		}

		public void Tick()
		{
		}

		private bool Cast()
		{
			return default(bool);
		}

		private void SelectObject()
		{
		}

		private void Deselect()
		{
		}

		public void StartMove()
		{
		}

		public void StopMove()
		{
		}

		private void HideMove()
		{
		}

		private void ReplaceIt()
		{
		}

		/// <summary>
		/// Removes the picked-up building only after its value is saved, so it can be returned.
		/// </summary>
		private void SafelyDestroySelectedBuilding()
		{
		}

		private void ReturnSavedBuilding()
		{
		}
	}
}
