namespace Survival.Drag.PlayerBackpacks
{
	/// <summary>
	/// A backpack size on offer and its price.
	/// </summary>
	public class PlayerBackpackSettings
	{
		public int Size;
		public int Cost;
	}
}
