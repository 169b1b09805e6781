using Il2CppDummyDll;
using UnityEngine;
using UnityEngine.UI;

namespace Survival.GlobalMap.MapView.MapWindowInterface
{
	// Token: 0x020006FF RID: 1791
	public class UITimer : MonoBehaviour
	{
		public void Show(bool show)
		{
		}

		public void SetTime(int value)
		{
		}

		// Token: 0x04001E3A RID: 7738
		[SerializeField]
		private Image _icon;

		// Token: 0x04001E3B RID: 7739
		[SerializeField]
		private Text _time;

		// Token: 0x04001E3C RID: 7740
		private bool _isShow;
	}
}
