using Il2CppDummyDll;

namespace Survival.Ai.Components {
	// Namespace: Survival.Ai.Components
	[Token(Token = "0x2000788")]
	public interface IEnemyMarker
	{
		// Methods
		[Token(Token = "0x6002B20")]
		void Initialize(string uid, string icon, int level = 0, string name = "");

		/// <summary>
		/// Initialize defaults level to 0 and name to an empty string, so callers can pass only uid
		/// and icon.
		/// </summary>
		[Token(Token = "0x6002B21")]
		void DestroyMarker();


		/// <summary>
		/// The marker of the manager's enemy: its uid, icon, level and name.
		/// </summary>
		void Initialiaze(Survival.Ai.Enemy.Interfaces.IEnemyManager manager) =>
			Initialize(manager.GetUid, manager.GetModel.Icon, manager.GetModel.MonsterLevel, manager.GetModel.NameKey);

		void Remove() => DestroyMarker();
	}
}
