namespace Survival.Ai.Monster
{
	/// <summary>
	/// The monster's sounds: its steps and its roar.
	/// </summary>
	public enum MonsterSoundCategory
	{
		Walk,
		Roar
	}
}
