using Survival.PhotoMode.Camera.Controllers;

namespace Survival.PhotoMode
{
	/// <summary>
	/// A touch control that drives the photo camera's axes (its sticks), each linked back to it.
	/// </summary>
	public interface IJoypad
	{
		AxisActive[] Sticks { get; }
	}
}
