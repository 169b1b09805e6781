/*
 * A Unity component for an island's far sprite that keeps a reference to the player's transform.
 */
using System.Collections;
using UnityEngine;

namespace Survival.Islands.View
{
	public class IslandSprite : MonoBehaviour
	{
		private Transform _player;

		private void Awake()
		{
		}

		private IEnumerator RareUpdate()
		{
			yield break;
		}

		private void Start()
		{
		}

		private void OnEnable()
		{
		}

		private void LookAt()
		{
		}
	}
}
