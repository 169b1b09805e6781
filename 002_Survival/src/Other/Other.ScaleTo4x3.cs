/*
 * A MonoBehaviour component whose only hook is Awake, run once on load.
 */
namespace Other
{
	public class ScaleTo4x3 : UnityEngine.MonoBehaviour
	{
		private void Awake()
		{
		}
	}
}
