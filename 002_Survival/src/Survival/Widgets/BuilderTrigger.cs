/*
 * Records whether a collider with a PlayerFooter has entered this trigger and ignores any other
 * collider; IsTrigger is set on entry and nothing here clears it, while the private flag follows
 * both enter and exit.
 */
using UnityEngine;

namespace Survival.Widgets
{
	public class BuilderTrigger : MonoBehaviour
	{
		public bool IsTrigger { get; private set; }
		private bool _isTriggerStay;

		private void OnTriggerEnter(Collider other)
		{
			if (other.GetComponent<PlayerFooter>() != null)
			{
				IsTrigger = true;
				_isTriggerStay = true;
			}
		}

		private void OnTriggerExit(Collider other)
		{
			if (other.GetComponent<PlayerFooter>() != null)
			{
				_isTriggerStay = false;
			}
		}
	}
}
