using System.Collections.Generic;
using Survival.GlobalMap.Pathway.Data;
using UnityEngine;
using Timeline;

namespace Survival.GlobalMap.Data
{
	[CreateAssetMenu(menuName = "Map/EnergyData")]
	public class EnergyData : ScriptableObject
	{
		public float Speed;
		public float SpeedUp;
		public float SpeedRaft;
		public int Min;
		public int Max;

		public float TimeToEnergyKoef;

		/// <summary>
		/// The whole store of energy, the most a journey can hold.
		/// </summary>
		public int TotalEnergy => Max;

		/// <summary>
		/// What the owner's journeys may do: speed up when a sped-up trip of theirs is shorter.
		/// </summary>
		public OwnerEnergy Get(PathOwner owner) =>
			new OwnerEnergy { IsSpeedUp = GetTicksForPath(owner, 1f, true) < GetTicksForPath(owner, 1f) };

		public class OwnerEnergy
		{
			public bool IsSpeedUp;
		}

		/// <summary>
		/// With fewer than two points the length stays zero, so the energy is zero.
		/// </summary>
		public int GetNeedEnergy(List<Vector3> points)
		{
			float length = 0f;

			for (int i = 0; i < points.Count - 1; i++)
			{
				length += Vector3.Distance(points[i], points[i + 1]);
			}
			long time = (long) (length / Speed * TimeManager.TIME_INTERVAL);

			return GetNeedEnergyFromSecond(time);
		}

		/// <summary>
		/// Integer division drops partial seconds before the coefficient applies.
		/// </summary>
		public int GetNeedEnergy(long tick) => GetNeedEnergyFromSecond(tick / TimeManager.TIME_INTERVAL);
		
		/// <summary>
		/// The cast truncates toward zero, so fractional energy is lost.
		/// </summary>
		private int GetNeedEnergyFromSecond(long second) => (int) (second * TimeToEnergyKoef);
		
		public long GetTicksForPath(PathOwner owner, float length, bool speedUp = false)
		{
			switch (owner)
			{
				case PathOwner.PlayerRaft: return (long) (length / (speedUp ? SpeedUp : SpeedRaft) * TimeManager.TIME_INTERVAL);
				
				case PathOwner.Player: return (long) (length
				                                         / (speedUp ? SpeedUp : Speed) * TimeManager.TIME_INTERVAL);
				
				// Fast travel takes no time.
				case PathOwner.Fast: return 0;
				
				// Unknown owners get the largest possible duration.
				default: return long.MaxValue;
			}
		}

		/// <summary>
		/// Для Fast. Нужно чтобы последующее действие надо было выполнить не ранее чем через 2 секунды. 
		/// </summary>
		public float GetUpSpeedKoef() =>
			2f / ((long) (SpeedUp * TimeManager.TIME_INTERVAL) + 1);
	}
}
