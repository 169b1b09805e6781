/*
 * Receives a world position through a write-only Point property.
 */
using UnityEngine;

namespace Survival.Ai.Components.Interfaces
{
	public interface INavigatorController
	{
		Vector3 Point { set; }
	}
}
