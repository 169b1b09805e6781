/*
 * Declares two public GameObject fields, toTap and toTouch, on SampleInfo.
 */
using UnityEngine;

public partial class SampleInfo
{
	public GameObject toTap;
	public GameObject toTouch;
}
