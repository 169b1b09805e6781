using Il2CppDummyDll;

namespace Quests.Enums {
	// Namespace: Quests.Enums
	[Token(Token = "0x20000C1")]
	public enum ValueKeyEnum
	{
		/// <summary>
		/// Total is 0, so a default-initialised condition compares against the total.
		/// </summary>
		[Token(Token = "0x4000390")]
		Total = 0,
		[Token(Token = "0x4000391")]
		Average = 1,
		[Token(Token = "0x4000392")]
		Count = 2,
		[Token(Token = "0x4000393")]
		Last = 3,
		/// <summary>
		/// The key the launch count is kept under (StatisticsManager.LaunchCount).
		/// </summary>
		LAUNCH = 4,
	}
}
