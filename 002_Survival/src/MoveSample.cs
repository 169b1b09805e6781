/*
 * On start, tweens this object's position to a fixed point over 10 seconds through its SeekerAI
 * component.
 */
using DG.Tweening;
using UnityEngine;

public class MoveSample : MonoBehaviour
{
	private void Start()
	{
		SeekerAI seekerAI;
		// If no SeekerAI is attached, seekerAI stays null and the tween call below throws.
		this.TryGetComponent<SeekerAI>(out seekerAI);
		seekerAI.transform.DOMove(new Vector3(-21f, 2f, -25f), 10f, false);
	}
}
