/*
 * On start, fades the skinned mesh's material to fully transparent over 10 seconds.
 */
using DG.Tweening;
using UnityEngine;

public partial class RotateSample : MonoBehaviour
{
	private void Start()
	{
		this.skinnedMeshRenderer.material.DOFade(0f, 10f);
	}

	[SerializeField]
	private SkinnedMeshRenderer skinnedMeshRenderer;
}
