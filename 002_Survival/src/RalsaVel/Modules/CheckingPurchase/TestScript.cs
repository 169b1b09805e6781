/*
 * A component whose two handlers each take three strings, matching CallBackPurchase, so they fit
 * OnSuccessPurchace and OnSuccessArchive on CheckPurchase.
 */
using UnityEngine;

namespace RalsaVel.Modules.CheckingPurchase
{
	public class TestScript : MonoBehaviour
	{
		private void Start()
		{
		}

		private void OnSuccessPurchace(string productId, string token, string log)
		{
		}

		private void OnSuccessArchive(string productId, string token, string log)
		{
		}
	}
}
