/*
 * Component referencing two GameObjects, a menu and a panel, set in the inspector.
 */
using UnityEngine;

public class SwitchPanels : MonoBehaviour
{
	// Fields
	public GameObject Menu;
	public GameObject Panel;
}
