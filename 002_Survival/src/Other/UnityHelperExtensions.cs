using System.Collections;
using UnityEngine;

namespace Other
{
	public static class UnityHelperExtensions
	{
		/// <summary>
		/// Runs the routine on the helper's component. The callers pass -1 as the second argument;
		/// it is not read.
		/// </summary>
		public static Coroutine StartCoroutineHelper(this MonoBehaviour helper, IEnumerator routine, int unused)
		{
			return helper.StartCoroutine(routine);
		}
	}
}
