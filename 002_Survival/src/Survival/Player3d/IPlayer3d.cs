namespace Survival.Player3d
{
	/// <summary>
	/// The player's model the inventory shows: the backpack it wears.
	/// </summary>
	public interface IPlayer3d
	{
		string Backpack { get; }
	}
}
