/*
 * Draws two buttons near the top-right corner on each GUI pass, and each button flips the active
 * state of its own object.
 */
using UnityEngine;

public partial class SampleInfo : MonoBehaviour
{
	private void OnGUI()
	{
		// Touch sits flush with the right edge: on a 1920-wide screen x = 1845, so Tap starts at
		// 1770.
		Rect position = new Rect((float)Screen.width - 75f, 50f, 75f, 50f);
		position.width = 75f;
		// Tap ends at Touch's left edge and sits 25 pixels higher.
		Rect position2 = new Rect(position.xMin - position.width, position.y - 25f, position.width, position.height);
		if (GUI.Button(position2, "Tap"))
		{
			// XOR with true negates activeSelf, so each click toggles toTap on or off.
			this.toTap.SetActive(this.toTap.activeSelf ^ true);
		}
		if (GUI.Button(position, "Touch"))
		{
			this.toTouch.SetActive(this.toTouch.activeSelf ^ true);
		}
	}
}
