using UnityEngine;

public partial class EnvironmentMobilePosition : EnvironmentMobile.IGetPosition
{
	// Fields
	private Survival.Views.Movement _movement;
	private Vector3? _start;

	/// <summary>
	/// Where the player stood the first time the position was read.
	/// </summary>
	public Vector3 GetStartPosition()
	{
		if (_start == null)
			_start = GetCurrentPosition();
		return _start.Value;
	}

	public Vector3 GetCurrentPosition()
	{
		return _movement.transform.position;
	}
}
