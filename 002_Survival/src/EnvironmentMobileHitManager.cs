/*
 * Plain class holding environment objects, the player's movement view, a game object, a fixed
 * power of 2 and an effect spawner.
 */
using System.Collections.Generic;
using UnityEngine;

public class EnvironmentMobileHitManager
{
	// Fields
	private List<GameObject> _environments;
	private Survival.Views.Movement _movement;
	private GameObject _gameObject;
	private const float _power = 2;
	public FX.FxSpawner _fxSpawner;
}
