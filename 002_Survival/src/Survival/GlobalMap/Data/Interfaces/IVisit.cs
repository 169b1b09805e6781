/*
 * Contract for anything that can be visited; Visit returns a bool the implementer defines.
 */
using UnityEngine;

namespace Survival.GlobalMap.Data.Interfaces
{
	public interface IVisit
	{
		bool Visit();
	}
}
