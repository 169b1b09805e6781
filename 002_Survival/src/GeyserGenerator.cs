using System;
using Zenject;
using Random = UnityEngine.Random;
using UnityEngine;
using Other;
using System.CodeDom;
using Survival.Ai.Monster;
using Debug = UnityEngine.Debug;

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
	private PlaceForMonster _placeForMonster;

	/// <summary>
	/// A geyser of sand at the point, gone after its lifetime.
	/// </summary>
	public GameObject SpawnGeyser(Vector3 position)
	{
		var geyser = UnityEngine.Object.Instantiate(Resources.Load<GameObject>(_prefabUid), position, Quaternion.identity);
		UnityEngine.Object.Destroy(geyser, _lifeTime);
		return geyser;
	}
}
