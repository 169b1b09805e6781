/*
 * Component holding a private initial random time and a random speed.
 */
using UnityEngine;

public class DungeonCharacterAnimator : MonoBehaviour
{
	// Fields
	private float _initialRandomTime;
	private float _randomSpeed;
}
