/*
 * Component exposing one Transform for a dungeon character, assigned in the inspector.
 */
using UnityEngine;

public class FogOfWarAlphaPositioner : MonoBehaviour
{
	// Fields
	public Transform dungeonCharacter;
}
