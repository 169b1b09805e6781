using System.Collections;
using UnityEngine;

namespace Survival.Ai.Components
{
	public partial class Bullet
	{
		/// <summary>
		/// The bullet stops where it hit, shows its splash while the hit sounds, and is gone.
		/// </summary>
		private IEnumerator Destroy()
		{
			_end = true;
			if (_splash != null)
				_splash.SetActive(true);
			yield return new WaitForSeconds(_hit != null ? _hit.length : 0f);
			Destroy(gameObject);
		}
	}
}
