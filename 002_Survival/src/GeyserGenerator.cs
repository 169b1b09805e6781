using System;
using Zenject;
using Random = UnityEngine.Random;
using UnityEngine;
using Other;
using System.CodeDom;
using Survival.Ai.Monster;
using Debug = UnityEngine.Debug;
using Object = UnityEngine.Object;

/// <summary>
/// Holds geyser spawn settings: effect prefab uid, 1.5 radius, speed, lifetime and monster
/// placement.
/// </summary>
public class GeyserGenerator
{
	private const string _prefabUid = "FX_Dust_sand_04";
	private const float _radius = 1.5f;
	private float _speed;
	private float _lifeTime;
	[Inject] private PlaceForMonster _placeForMonster;

	/// <summary>
	/// A dust geyser rises on the sand within the radius of the point (at the point itself where no
	/// sand is found) and drifts until its lifetime runs out.
	/// </summary>
	public void SpawnGeyser(Vector3 position)
	{
		var offset = Random.insideUnitCircle * _radius;
		var point = _placeForMonster.GetPositionOnSand(position + new Vector3(offset.x, 0f, offset.y));
		var geyser = Object.Instantiate(Resources.Load<GameObject>(_prefabUid), point == Vector3.zero ? position : point, Quaternion.identity);
		if (geyser.GetComponent<Geyser>() == null)
			geyser.AddComponent<Geyser>();
	}
}
