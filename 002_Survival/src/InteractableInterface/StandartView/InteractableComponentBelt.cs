/*
 * Belt-slot view that turns a UI pointer click into callbacks: the select listener gets the
 * serialized uid, then the press listener gets the uid and Path. Unlisten clears both listeners,
 * while Select and Deselect only change selection flags.
 */
using System;
using InteractableInterface.Interfaces;
using InteractableInterface.Models;
using UnityEngine;
using UnityEngine.EventSystems;

namespace InteractableInterface.StandartView
{
	public class InteractableComponentBelt : MonoBehaviour, IInteractableComponent, IPointerClickHandler
	{

		[SerializeField]
		private string _uid;

		[SerializeField]
		private bool _isCustomizedHighlited;

		private Transform _parent;

		public string ComponentUid => _uid;

		public string Path { get; set; }

		public bool IsCustomizedSelect => _isCustomizedHighlited;

		public InteractableViewType Type => InteractableViewType.Belt;

		public InteractableHandForcedDirection ForcedDirection => InteractableHandForcedDirection.MustRight;

		/// <summary>
		/// ParentUp and IsTextUp have no setter and no initializer, so they always read false.
		/// </summary>
		public bool ParentUp { get; }
		/// <summary>
		/// Any value assigned to WithShadow is discarded, so it always reads false.
		/// </summary>
		public bool WithShadow { get => false; set { } }
		public bool IsSelected { get; set; }

		public bool IsTextUp {
			get;
		}

		private bool _isSelect;

		private Action<string, string> _onPress;
		private Action<string> _onSelect;
		public void Listen(Action<string, string> onPress)
		{
			_onPress = onPress;
		}

		public void Unlisten()
		{
			_onPress = null;
			_onSelect = null;
		}

		public void Select()
		{
			// Keeps the public IsSelected and the private _isSelect in step; Deselect resets both.
			IsSelected = _isSelect = true;
		}

		public void Deselect()
		{
			IsSelected = _isSelect = false;
		}

		public void SetComponentUid(string uid)
		{
			_uid = uid;
		}

		public void Listen(Action<string> onSelect)
		{
			_onSelect = onSelect;
		}

		public void OnPointerClick(PointerEventData eventData)
		{
			Debug.Log($"Click: {_onSelect == null}");
			// With no listener registered the click is dropped.
			_onSelect?.Invoke(_uid);
			_onPress?.Invoke(_uid, Path);
		}
	}
}
