namespace Survival.Ai.Components
{
	/// <summary>
	/// What a monster is doing, as its animator shows it.
	/// </summary>
	public enum MonsterState
	{
		Idle,
		Move,
		Attack,
		DigIn,
		DigOut,
		Die
	}
}
