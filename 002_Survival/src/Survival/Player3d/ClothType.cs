namespace Survival.Player3d
{
	/// <summary>
	/// The equipment's cells a cloth is worn in, by index.
	/// </summary>
	public enum ClothType
	{
		Head,
		Chest,
		Legs,
		Fingers
	}
}
