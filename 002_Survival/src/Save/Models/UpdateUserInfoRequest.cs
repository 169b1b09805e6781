namespace Save.Models
{
	/// <summary>
	/// What the game's server is told of the player: the name.
	/// </summary>
	public class UpdateUserInfoRequest
	{
		public string Name;
	}
}
