namespace Markers.WinkSystem.View
{
	/// <summary>
	/// Adds no members; a separate type keeps drop containers distinct from other station markers.
	/// </summary>
	public class DropContainerMarker : StationMarker
	{
	}
}
