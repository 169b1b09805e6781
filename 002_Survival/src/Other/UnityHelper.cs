/*
 * Starts coroutines on this MonoBehaviour and keeps each handle in a list created on first use, so
 * they can be stopped one at a time or all at once; StopAllRoutine then empties the list.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace Other
{
	public class UnityHelper : MonoBehaviour
	{
		private List<Coroutine> _list;

		public Coroutine StartRoutine(IEnumerator routine)
		{
			if (_list == null)
				_list = new List<Coroutine>();
			var coroutine = StartCoroutine(routine);
			_list.Add(coroutine);
			return coroutine;
		}

		public void StopRoutine(Coroutine routine)
		{
			StopCoroutine(routine);
			// The null check covers a StopRoutine call made before any StartRoutine has created
			// the list.
			_list?.Remove(routine);
		}

		public void StopAllRoutine()
		{
			if (_list == null)
				return;
			foreach (var routine in _list)
				StopCoroutine(routine);
			_list.Clear();
		}

		/// <summary>
		/// A routine that waits one frame.
		/// </summary>
		public IEnumerator Do()
		{
			yield return null;
		}
	}
}
