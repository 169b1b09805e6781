/*
 * A cell reports a pointer click to one stored callback, passing the cell's Uid. Listen replaces
 * any earlier callback rather than adding to it, and Unlisten clears it.
 */
using System;
using UnityEngine;
using UnityEngine.EventSystems;

namespace DefaultNamespace.AdvancedShop.AdvanceShopPanel
{
	public class AdvancedShopCellButton : MonoBehaviour, IPointerClickHandler
	{
		protected Action<string> _callback;
		[HideInInspector] public string Uid;

		[HideInInspector] public float PRESS_SCALE = 0.9f;
		[HideInInspector] public float PRESS_TIME = 0.2f;

		public virtual void Listen(Action<string> click) => _callback = click;

		public virtual void Unlisten()
		{
			_callback = null;
		}

		private void OnDown()
		{
		}

		private void OnUp()
		{
		}

		/// <summary>
		/// Virtual so a derived cell can change the click; without a listener the click is ignored.
		/// </summary>
		protected virtual void Click() => _callback?.Invoke(Uid);

		public void OnPointerClick(PointerEventData eventData) => Click();
	}
}
