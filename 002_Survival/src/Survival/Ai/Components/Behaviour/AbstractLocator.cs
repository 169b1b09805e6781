/*
 * Base for locator components that receive an ILocatorController when initialized and leave Locate
 * to subclasses. Pausing toggles the whole GameObject, and the enable and disable callbacks feed
 * that state back through Pause.
 */
using Il2CppDummyDll;
using Survival.Ai.Components.Interfaces;
using UnityEngine;

namespace Survival.Ai.Components.Behaviour
{
	public abstract class AbstractLocator : MonoBehaviour, ILocator, IPause
	{
		public bool Pause
		{
			set
			{
				base.gameObject.SetActive(!value);
			}
		}

		public virtual void InitializeLocator(ILocatorController locatorController, float radius)
		{
			this._locatorController = locatorController;
		}

		protected abstract void Locate();

		private void OnEnable()
		{
			this.Pause = false;
		}

		private void OnDisable()
		{
			this.Pause = true;
		}

		[FieldOffset(Offset = "0x18")]
		[SerializeField]
		protected float _timeInterval;

		[FieldOffset(Offset = "0x20")]
		protected ILocatorController _locatorController;
	}
}
