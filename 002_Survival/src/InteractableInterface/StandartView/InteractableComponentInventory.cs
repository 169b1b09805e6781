/*
 * Inventory-slot view that takes another InteractableComponent's uid and transform through Cast
 * and reports presses and selection outward. A press arrives through OnClick and goes to the
 * Listen callback with ComponentUid and Path. Select sets IsSelected and raises OnSelect with this
 * instance. Dispose drops the press callback and the cast models but leaves OnSelect subscribers
 * in place.
 */
using System;
using System.Collections.Generic;
using InteractableInterface.Interfaces;
using InteractableInterface.Models;
using UnityEngine;
using Zenject;

namespace InteractableInterface.StandartView
{
	public class InteractableComponentInventory : MonoBehaviour, IInteractableComponent
	{
		private Transform _target;
		private Transform _parent;

		/// <summary>
		/// Zenject fills this field by injection, so it stays null until the container injects this
		/// object.
		/// </summary>
		[Inject]
		private InteractableSelecterInventory _selecterInventory;

		public string ComponentUid { get; private set; }

		public string Path { get; set; }

		public bool IsCustomizedSelect => false;

		public InteractableViewType Type => InteractableViewType.Inventory;

		public InteractableHandForcedDirection ForcedDirection => InteractableHandForcedDirection.MustRight;

		public bool ParentUp { get; }
		public bool WithShadow { get => false; set { } }
		public bool IsSelected { get; set; }
		public bool IsTextUp { get; }

		public Action<string, string> _onPress;

		private string _uid;

		private string _path;

		public void Listen(Action<string, string> onPress)
		{
			_onPress = onPress;
		}

		public void Unlisten()
		{
			_onPress = null;
		}

		public void Select()
		{
			IsSelected = true;
			// Deselect raises no event, so subscribers are told only when the slot is selected.
			OnSelect?.Invoke(this);
		}

		public void Deselect()
		{
			IsSelected = false;
		}

		public void SetComponentUid(string uid)
		{
			ComponentUid = uid;
		}

		public void Set(string uid, Transform target)
		{
			// Path is left as it was; only the uid and the target change.
			ComponentUid = uid;
			_target = target;
		}

		internal void OnStart()
		{
		}

		public void OnClick()
		{
			_onPress?.Invoke(ComponentUid, Path);
		}

		public ComponentRenderType renderType;

		/// <summary>
		/// The models the component was cast with, in order.
		/// </summary>
		public readonly List<InteractiveItemModel> CastedData = new List<InteractiveItemModel>();

		/// <summary>
		/// Shows the cell of the simple component with the model's flags.
		/// </summary>
		public void Cast(InteractiveItemModel model, InteractableComponent component)
		{
			CastedData.Add(model);
			// Selection follows the latest model. Each Cast also replaces the uid and target,
			// while CastedData keeps every model added.
			IsSelected = model.IsSelected;
			Set(component.ComponentUid, component.transform);
		}

		public void Dispose()
		{
			Unlisten();
			CastedData.Clear();
		}

		public InteractableComponentInventory()
		{
		}

		/// <summary>
		/// The entry of a drag cell: told, as it is selected, with the cell it was last on.
		/// </summary>
		public InteractableComponentInventory(Survival.Widgets.UI.Cells_Controllers.UIDragItemCell cell) => LastCell = cell;

		public Survival.Widgets.UI.Cells_Controllers.UIDragItemCell LastCell;

		public event Action<InteractableComponentInventory> OnSelect;
	}
}
