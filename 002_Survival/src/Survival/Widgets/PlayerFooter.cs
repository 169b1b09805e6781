using UnityEngine;

namespace Survival.Widgets
{
	/// <summary>
	/// Marks the player's foot collider, the one a builder trigger reacts to.
	/// </summary>
	public class PlayerFooter : MonoBehaviour
	{
	}
}
