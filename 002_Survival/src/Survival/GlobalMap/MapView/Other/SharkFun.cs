using Il2CppDummyDll;
using UnityEngine;

namespace Survival.GlobalMap.MapView.Other
{
	// Token: 0x020006FA RID: 1786
	public class SharkFun : MonoBehaviour
	{
		/// <summary>
		/// Moves the shark between the serialized _points, with _currentPoint as its index into
		/// that array.
		/// </summary>
		private void Start()
		{
		}

		private void MoveShark()
		{
		}

		// Token: 0x04001E10 RID: 7696
		[SerializeField]
		private Transform[] _points;

		// Token: 0x04001E11 RID: 7697
		private int _currentPoint;
	}
}
