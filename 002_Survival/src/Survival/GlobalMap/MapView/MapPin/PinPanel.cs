/*
 * Spawns map pin widgets from per-type prefabs and keeps track of them. Create looks up the pin's
 * type in _pinDB, clones that type's prefab under the type's root, initialises the clone's UIPin
 * with the data and stores it in _pins until Destroy removes it. Listen builds the empty _pins
 * list, so it has to run before Create or Destroy, and it hands each DB entry to its prefab's
 * UIPin.
 */
using System.Collections.Generic;
using Acme.Gui.Abstractions;
using Il2CppDummyDll;
using Survival.GlobalMap.MapView.MapPin.Data;
using UnityEngine;

namespace Survival.GlobalMap.MapView.MapPin
{
	// Token: 0x02000701 RID: 1793
	public class PinPanel : AbstractPanel, IInterfaceWindow
	{
		public Rect GetZoneForPin()
		{
			return this._zoneForPin;
		}

		public UIPin Create(PinData data)
		{
			if (this.IsNotOkForCreate(data))
			{
				return null;
			}
			PinUIData pinUIData = this._pinDB.GetPUIData(data.Type);
			// A type with no prefab, or a prefab with no UIPin component, returns null before
			// anything is instantiated.
			if (pinUIData.Prefab == null)
			{
				return null;
			}
			UIPin prefabPin = pinUIData.Prefab.GetComponent<UIPin>();
			if (prefabPin == null)
			{
				return null;
			}
			// The false argument keeps the prefab's local position, rotation and scale under the
			// type's root rather than its world placement.
			GameObject instance = Object.Instantiate<GameObject>(pinUIData.Prefab, pinUIData.Root, false);
			if (instance == null)
			{
				return null;
			}
			UIPin pin = instance.GetComponent<UIPin>();
			if (pin == null)
			{
				return null;
			}
			pin.Init(pinUIData, data);
			this._pins.Add(pin);
			return pin;
		}

		public void Destroy(UIPin pin)
		{
			this._pins.Remove(pin);
			Object.Destroy(pin.gameObject);
		}

		public void Listen()
		{
			this._pins = new List<UIPin>();
			if (this._pinDB == null)
			{
				return;
			}
			for (int i = 0; i < this._pinDB.Data.Length; i++)
			{
				PinData data = this._pinDB.Data[i];
				if (this.IsNotOkForCreate(data))
				{
					return;
				}
				PinUIData pinUIData = this._pinDB.GetPUIData(data.Type);
				if (pinUIData.Prefab == null)
				{
					return;
				}
				UIPin prefabPin = pinUIData.Prefab.GetComponent<UIPin>();
				prefabPin.Listen(pinUIData, data);
			}
		}

		/// <summary>
		/// A pin needs a point of the world to follow.
		/// </summary>
		private bool IsNotOkForCreate(PinData data)
		{
			return data == null || data.Point == null;
		}

		// Token: 0x04001E3F RID: 7743
		[SerializeField]
		private PinDB _pinDB;

		// Token: 0x04001E40 RID: 7744
		[SerializeField]
		private Rect _zoneForPin;

		// Token: 0x04001E41 RID: 7745
		private List<UIPin> _pins;
	}
}
