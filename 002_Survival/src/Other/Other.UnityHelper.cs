using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace Other
{
	public class UnityHelper : MonoBehaviour
	{
		/// <summary>
		/// These coroutines run on this component, so Unity stops them when its GameObject is
		/// disabled or destroyed.
		/// </summary>
		private List<Coroutine> _list;

		public Coroutine StartRoutine(IEnumerator routine)
		{
			return null;
		}

		public void StopRoutine(Coroutine routine)
		{
		}

		public void StopAllRoutine()
		{
		}

		public IEnumerator Do()
		{
			return null;
		}
	}
}
