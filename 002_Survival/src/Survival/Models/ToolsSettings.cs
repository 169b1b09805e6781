using UnityEngine;

namespace Survival.Models
{
	/// <summary>
	/// Same timing defaults as Tools (0.05 and 1.33), so both must be changed together.
	/// </summary>
	[System.Serializable]
	public class ToolsSettings : MonoBehaviour
	{
		public string Name;
		public GameObject ObjectMesh;

		public TypeTools Draw;
		public TypeArmsAnimation Use;
		public float DelayDamage = 0.05f;
		public float AnimationTime = 1.33f;
	
		/// <summary>The item the tool is drawn for (its own name when empty); a two-arm tool can let one hand go.</summary>
		public string Item;
		public bool IsTwoArm;

		public string Uid() => Name;
		public string ItemUid() => string.IsNullOrEmpty(Item) ? Name : Item;
		public TypeTools Type() => Draw;
		public TypeArmsAnimation AnimationUse() => Use;
		public ToolsSettings Animator() => this;
		public void Play(string state) => GetComponent<UnityEngine.Animator>()?.Play(state);
		/// <summary>The length of the tool's clip for that use.</summary>
		public float Animation(TypeArmsAnimation use) => AnimationTime;
		public void UseOneHand(int value) => GetComponent<UnityEngine.Animator>()?.SetBool("OneHand", value == 1);
		public float HookRotation;
		public string Return;
		public int MultiplyReturn = 1;
		public Transform CachedTransform => transform;
		public void DropItem() => gameObject.SetActive(false);
	}
}
