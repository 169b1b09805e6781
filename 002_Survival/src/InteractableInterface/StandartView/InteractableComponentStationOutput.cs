/*
 * Unity component that takes part in the interactable interface through IInteractableComponent.
 * Zenject injects an inventory selecter and the interactable manager into its private fields. Most
 * of its contract members report fixed answers rather than stored state.
 */
using InteractableInterface.Interfaces;
using InteractableInterface.Models;
using System;
using UnityEngine;
using Zenject;

namespace InteractableInterface.StandartView
{
	public class InteractableComponentStationOutput : MonoBehaviour, IInteractableComponent
	{
		private Transform _parent;

		public string Uid;

		[Inject]
		private InteractableSelecterInventory _selecter;

		[Inject]
		private InteractableManager _interactableManager;

		private Action<string, string> _onPress;

		public string ComponentUid { get; private set; }

		public string Path { get; set; }

		/// <summary>
		/// Fixed to false, so callers never see this component as asking for a customized
		/// selection.
		/// </summary>
		public bool IsCustomizedSelect => false;

		public InteractableViewType Type => default(InteractableViewType);

		public InteractableHandForcedDirection ForcedDirection => default(InteractableHandForcedDirection);

		public bool ParentUp { get; }

		public bool WithShadow
		{
			// Always reads false, because the setter discards whatever value is assigned.
			get => false;
			set { }
		}

		public bool IsSelected { get; set; }

		public bool IsTextUp { get; }

		public void Listen(Action<string, string> onPress)
		{
		}

		public void Unlisten()
		{
		}

		public void Select()
		{
		}

		public void Deselect()
		{
		}

		public void SetComponentUid(string uid)
		{
		}

		public void OnClick()
		{
		}
	}
}
