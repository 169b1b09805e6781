/*
 * One serializable leaderboard row, with a flag that marks the user's own row.
 */
using System;

namespace Survival.Models
{
	[Serializable]
	public class LeaderboardEntry
	{
		public bool User;
		public int Position;
		public string Nickname;
		public int Score;
	}
}
