using Il2CppDummyDll;
using UnityEngine;

namespace Survival {
	// Namespace: Survival
	[Token(Token = "0x20005C1")]
	public interface IPrefabProvider
	{
		// Methods
		[Token(Token = "0x60021C2")]
		GameObject Get(string uid);

	}
}
