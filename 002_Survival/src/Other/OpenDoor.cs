/*
 * Open only plays the door-opening sound through the static SoundManager.
 */
using UnityEngine;
using Zenject;

namespace Other
{
	public class OpenDoor : MonoBehaviour
	{
		
		public void Open()
		{
			SoundManager.PlayDoorOpen();
		}
	}
}
