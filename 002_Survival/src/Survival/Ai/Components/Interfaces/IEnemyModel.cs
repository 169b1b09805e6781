using Il2CppDummyDll;
using Survival.Ai.Enemy.Models;

namespace Survival.Ai.Components.Interfaces {
	// Namespace: Survival.Ai.Components.Interfaces
	[Token(Token = "0x200079A")]
	public interface IEnemyModel
	{
		// Properties
		[Token(Token = "0x17000332")]
		EnemyModel Model { [Token(Token = "0x6002B3F")] get; [Token(Token = "0x6002B40")] set; }

	}
}
