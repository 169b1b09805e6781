/*
 * A Unity component exposes purchase-related events and two public entry points that take a
 * product id and a token. A private coroutine-shaped method, a JSON-to-string parser and a status
 * callback take the same values plus a bool flag. All five events use the CallBackPurchase
 * delegate, so a method with three string parameters can subscribe to any of them.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.Networking;

namespace RalsaVel.Modules.CheckingPurchase
{
	public class CheckPurchase : MonoBehaviour
	{
		/// <summary>
		/// A single public static slot for the component, readable and writable from any class.
		/// </summary>
		public static CheckPurchase instance;

		public event CheckPurchase.CallBackPurchase OnSuccessPurchace;
		public event CheckPurchase.CallBackPurchase OnFailedPurchace;
		public event CheckPurchase.CallBackPurchase OnRequestError;

		public event CheckPurchase.CallBackPurchase OnSuccessArchive;
		public event CheckPurchase.CallBackPurchase OnFailedArchive;

		private string productId;
		private string token;

		private void Awake()
		{
		}

		public void Check(string productId, string token)
		{
		}

		public void ArhivePurchase(string productId, string token)
		{
		}

		/// <summary>
		/// Returns IEnumerator, the shape Unity's StartCoroutine accepts.
		/// </summary>
		private IEnumerator WaitServerAnswer(bool isCheck, string productId, string token)
		{
			return default(IEnumerator);
		}

		/// <summary>
		/// Returns the status as a string, the same type as the status constants in Settings.
		/// </summary>
		private string ParcingStatusCode(string json)
		{
			return default(string);
		}

		private void CallBackWithStatus(bool isCheck, string productId, string token, string code)
		{
		}

		/// <summary>
		/// Handlers must take product, token and log strings in that order to subscribe to the
		/// events above.
		/// </summary>
		public delegate void CallBackPurchase(string product, string token, string log);
	}
}
