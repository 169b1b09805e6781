using System;
using System.Collections.Generic;
using Containers;
using Containers.Models;
using InteractableDescription.Views;
using Survival;
using Survival.Widgets;
using UnityEngine;
using Zenject;

namespace InteractionObjects.LongUnlock
{
	/// <summary>
	/// Builds and refreshes the lock cell grid for a storage, reusing cells through Get and Create.
	/// </summary>
	public class LockContainerDisplay : MonoBehaviour
	{
		[SerializeField]
		private UICellForLock _prefab;
		private IStorage _storage;
		/// <summary>
		/// Exposed so other code can reach the built cells.
		/// </summary>
		public readonly List<UICellForLock> Cells;
		private List<ItemObjectFindDescription> _descriptions;
		[Inject]
		private DiContainer _di;
		private Transform _container;
		/// <summary>
		/// Binds the display to a storage before Build, Refresh or Listen act on it.
		/// </summary>
		public void Initialize(IStorage storage)
		{
		}
		private void Build(int count)
		{
		}
		private UICellForLock Get()
		{
			return null;
		}
		private UICellForLock Create()
		{
			return null;
		}
		public void Refresh()
		{
		}
		public void Listen(Action<int, IStorage> onClick, Action<int, IStorage> onDrag, Survival.Widgets.UIDragItem dragItem)
		{
		}
		public void Unlisten()
		{
		}
	}
}
