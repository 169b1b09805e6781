/*
 * A map place that can be visited, starts closed and can be unlocked.
 */
using UnityEngine;

namespace Survival.GlobalMap.Data.Interfaces
{
	public interface IPlace : IVisit
	{
		bool Open { get; }
		void Unlock();
	}
}
