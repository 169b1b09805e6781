using System;
using Il2CppDummyDll;
using Survival.Islands.Data;
using UnityEngine;

namespace Survival.GlobalMap.MapView.Other
{
	// Token: 0x020006FB RID: 1787
	[RequireComponent(typeof(BoxCollider))]
	public class UIMapButton : MonoBehaviour
	{
		/// <summary>
		/// Each Listen overload fills only its own callback field, so a later call with another
		/// overload leaves earlier callbacks in place.
		/// </summary>
		public virtual void Listen(Action click)
		{
			this._callback = click;
		}

		/// <summary>
		/// The uid is stored alongside the callback so the click can pass it back to that callback.
		/// </summary>
		public virtual void Listen(Action<string> click, string uid)
		{
			this._callbackWithUid = click;
			this._uid = uid;
		}

		public virtual void Listen(Action<Index> click, Index index)
		{
			this._callbackWithIndex = click;
			this._index = index;
		}

		public virtual void Listen(Action<int> click, int uid)
		{
			this._callbackWithId = click;
			this._id = uid;
		}

		/// <summary>
		/// The click and press callbacks are stored together, and the bool passed to press reports
		/// the pressed state.
		/// </summary>
		public virtual void Listen(Action click, Action<bool> press)
		{
			this._callback = click;
			this._press = press;
		}

		/// <summary>
		/// Listens to the press going down and to the click on release; nulls clear both.
		/// </summary>
		public virtual void ListenButtonUp(Action down, Action up)
		{
			this._press = down == null ? null : pressed => { if (pressed) down(); };
			this._callback = up;
		}

		public virtual void Unlisten()
		{
			this._callback = null;
			this._callbackWithUid = null;
			this._callbackWithIndex = null;
			this._callbackWithId = null;
			this._press = null;
		}

		private void OnMouseDown()
		{
			this._press?.Invoke(true);
			this._timeToNoClick = Time.time + MapView.Constants.CLICK_TIME;
		}

		/// <summary>
		/// A release within the click time of the press is a click.
		/// </summary>
		private void OnMouseUp()
		{
			this._press?.Invoke(false);
			if (Time.time <= this._timeToNoClick)
				this.Click();
		}

		private bool IsListen()
		{
			return this._callback != null || this._callbackWithUid != null || this._callbackWithIndex != null || this._callbackWithId != null;
		}

		private void Click()
		{
			if (!this.IsListen())
				return;
			this._callback?.Invoke();
			this._callbackWithUid?.Invoke(this._uid);
			this._callbackWithIndex?.Invoke(this._index);
			this._callbackWithId?.Invoke(this._id);
		}

		// Token: 0x04001E12 RID: 7698
		protected Action _callback;

		// Token: 0x04001E13 RID: 7699
		protected Action<string> _callbackWithUid;

		// Token: 0x04001E14 RID: 7700
		protected Action<Index> _callbackWithIndex;

		// Token: 0x04001E15 RID: 7701
		protected Action<bool> _press;

		// Token: 0x04001E16 RID: 7702
		protected Action<int> _callbackWithId;

		// Token: 0x04001E17 RID: 7703
		protected string _uid;

		// Token: 0x04001E18 RID: 7704
		protected int _id;

		// Token: 0x04001E19 RID: 7705
		protected Index _index;

		// Token: 0x04001E1A RID: 7706
		private float _timeToNoClick;
	}
}
