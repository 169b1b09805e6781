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

	private readonly EnvironmentMobile.EnvironmentMobileData _data;

	/// <summary>
	/// Around the player (the scene's movement) within the data's spawn range.
	/// </summary>
	public EnvironmentMobilePosition(EnvironmentMobile.EnvironmentMobileData data)
	{
		_data = data;
		_movement = Object.FindObjectOfType<Survival.Views.Movement>(true);
	}

	/// <summary>
	/// A point at the height of the player's feet (the foot of his capsule, on the ground he stands on), at a random
	/// spot within the spawn range around the player.
	/// </summary>
	public Vector3 GetPosition()
	{
		var offset = Random.insideUnitCircle * _data.SpawnRange;
		return GetCurrentPosition() + new Vector3(offset.x, _movement.Controller.bounds.min.y - GetCurrentPosition().y, offset.y);
	}

	public Vector3 GetOffsetPosition()
	{
		return GetCurrentPosition() - GetStartPosition();
	}
}
