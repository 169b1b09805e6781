using UnityEngine;

namespace Survival.Models
{
	/// <summary>
	/// Same timing defaults as Tools (0.05 and 1.33), so both must be changed together.
	/// </summary>
	[System.Serializable]
	public class ToolsSettings
	{
		public string Name;
		public GameObject ObjectMesh;

		public TypeTools Draw;
		public TypeArmsAnimation Use;
		public float DelayDamage = 0.05f;
		public float AnimationTime = 1.33f;
	}
}
