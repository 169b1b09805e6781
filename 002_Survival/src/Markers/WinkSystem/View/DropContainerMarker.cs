namespace Markers.WinkSystem.View
{
	/// <summary>
	/// Adds no members; a separate type keeps drop containers distinct from other sprite markers.
	/// </summary>
	public class DropContainerMarker : SpriteMarker
	{
	}
}
