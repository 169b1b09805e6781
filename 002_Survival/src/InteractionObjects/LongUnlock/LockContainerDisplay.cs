/*
 * Builds one lock cell for each slot of a storage under a parent transform, fills the cells from
 * it and hooks per-slot click and drag callbacks into them. Initialize must come first: it keeps
 * the storage that Refresh, Listen and Ready read, and it makes at least as many cells as the
 * storage has slots. Later calls with a smaller storage hide extra cells instead of destroying
 * them, so they can be shown again. Ready is true only when a storage is set and every slot passes
 * the cell's done test.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Containers;
using Containers.Models;
using InteractableDescription.Views;
using Survival;
using Survival.Widgets;
using UnityEngine;
using Zenject;

namespace InteractionObjects.LongUnlock
{
	public class LockContainerDisplay : MonoBehaviour
	{
		[SerializeField]
		private UICellForLock _prefab;
		private IStorage _storage;
		public readonly List<UICellForLock> Cells = new List<UICellForLock>();
		private List<ItemObjectFindDescription> _descriptions;
		[Inject]
		private DiContainer _di;
		private Transform _container;
		public void Initialize(IStorage storage)
		{
			_storage = storage;
			Build(storage.Length);
			Refresh();
		}
		private void Build(int count)
		{
			// Cells past the new count are hidden rather than removed. For example, with 5 cells
			// and a count of 3, indices 3 and 4 are deactivated and kept for a later, larger
			// storage.
			for (var i = 0; i < Cells.Count; i++)
				Cells[i].gameObject.SetActive(i < count);
			// Only the shortfall is added, so a count of 0 or one not above the current size adds
			// nothing.
			while (Cells.Count < count)
				Cells.Add(Get());
		}
		/// <summary>
		/// A cell already under the container is used before a new one is made.
		/// </summary>
		private UICellForLock Get()
		{
			// Passing true includes inactive children, and cells already in the list are skipped,
			// so children already placed under the parent are taken over before any prefab is
			// instantiated.
			var cell = Parent.GetComponentsInChildren<UICellForLock>(true).FirstOrDefault(x => !Cells.Contains(x));
			if (cell == null)
				return Create();
			cell.gameObject.SetActive(true);
			return cell;
		}
		private UICellForLock Create()
		{
			// Instantiating through the Zenject container fills the new cell's injected members.
			return _di.InstantiatePrefabForComponent<UICellForLock>(_prefab, Parent);
		}
		public void Refresh()
		{
			// Loops over the storage length, not the cell list, so hidden surplus cells keep their
			// old content.
			for (var i = 0; i < _storage.Length; i++)
				Cells[i].Set(_storage[i]);
		}
		public void Listen(Action<int, IStorage> onClick, Action<int, IStorage> onDrag, Survival.Widgets.UIDragItem dragItem)
		{
			for (var i = 0; i < _storage.Length; i++)
				Cells[i].Listen(i, onClick, onDrag, dragItem, _storage);
		}
		public void Unlisten()
		{
			foreach (var cell in Cells)
				cell.Unlisten();
		}

		/// <summary>
		/// Falls back to this object's own transform when no container is set.
		/// </summary>
		private Transform Parent => _container != null ? _container : transform;

		/// <summary>
		/// Reorders the arguments and forwards them to the three-argument Listen.
		/// </summary>
		public void Listen(DiContainer di, Survival.Widgets.UIDragItem dragItem, Action<int, IStorage> onClick, Action<int, IStorage> onDrag) =>
			Listen(onClick, onDrag, dragItem);

		/// <summary>
		/// Every cell has all it asks for.
		/// </summary>
		public bool Ready => _storage != null && _storage.All(UICellForLock.IsDone);

		/// <summary>
		/// The cast throws InvalidCastException if this object does not have a RectTransform.
		/// </summary>
		public RectTransform RectTransform => (RectTransform)transform;

		/// <summary>
		/// Each cell shows the slot's look under its item.
		/// </summary>
		public void SetBackground(string icon)
		{
			foreach (var cell in Cells)
				cell.SetBackground(icon);
		}
	}
}
