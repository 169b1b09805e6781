/*
 * Drifts an effect object toward a random point within _distanceUprise on the horizontal plane,
 * hides its first child, and destroys this component once its lifetime ends.
 */
using System;
using UnityEngine;
using Random = UnityEngine.Random;

public class Geyser : MonoBehaviour
{
	[SerializeField]
	private float _lifeTime;
	[SerializeField]
	private float _speedUprise;
	[SerializeField]
	private float _distanceUprise;
	[SerializeField]
	private float _animationTime;

	private Vector3 _targetPoint;
	private Vector3 _directon;
	private float _distance;

	private void Start()
	{
		var direction = Random.insideUnitCircle;
		var distance = Random.Range(0.0f, _distanceUprise);
		
		transform.GetChild(0).gameObject.SetActive(false);
		_directon = new Vector3(direction.x, 0, direction.y);
		_targetPoint = transform.position + new Vector3(_directon.x, 0, _directon.z) * distance;
		_distance = distance;
	}

	private void Update()
	{
		// Vector3.Lerp clamps t: with _lifeTime 5 and _animationTime 2, t stays at 1 and the
		// object holds still until _lifeTime drops below 2.5, after which it eases toward
		// _targetPoint.
		transform.position = Vector3.Lerp(_targetPoint, transform.position, (_lifeTime * 0.8f) / _animationTime);

		if (_lifeTime <= 0)
			Destroy(this);

		_lifeTime -= Time.deltaTime;
	}
}
