/*
 * Holds a serialized sprite and station string but exposes neither: Icon and Uid always read null,
 * setting Uid is ignored, and OnDestroyed does nothing.
 */
using System;
using Construct.Intereface;
using UnityEngine;

namespace Survival.Components {
	public class UIBoatComponent : MonoBehaviour, IDestroyable {
		[SerializeField] private Sprite _sprite;
		[SerializeField] private string _station;

		private string _uid;

		public string Icon => null;

		public string Uid {
			get => null;
			set { }
		}

		public event Action Disposed;

		public void OnDestroyed() { }
	}
}
