namespace Survival.Controllers;

/// <summary>
/// The player's state: ToolIn while a tool is being taken into the hands.
/// </summary>
public enum PlayerState
{
	None,
	ToolIn
}
