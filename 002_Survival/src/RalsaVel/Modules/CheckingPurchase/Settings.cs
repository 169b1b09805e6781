/*
 * A plain class, not a Unity component, holds endpoint and key strings and HTTP-style status codes
 * as string constants. A private static field backs a static instance property.
 */
using UnityEngine;

namespace RalsaVel.Modules.CheckingPurchase
{
	public class Settings
	{
		public string _checkAPI;
		public string _archiveAPI;
		public string keyPackageName;
		public string keyProductId;
		public string keyToken;
		public string keyStatus;
		/// <summary>
		/// Kept as strings rather than ints, matching the string that ParcingStatusCode returns.
		/// </summary>
		public const string statusWrongParametrs = "400";
		public const string statusInternalError = "500";
		public const string statusTokenExpired = "410";
		public const string statusTokenWrong = "406";
		public const string statusPurchaseRefound = "402";
		public const string statusSuccess = "200";
		/// <summary>
		/// Backing field for the instance property below.
		/// </summary>
		private static Settings _instance;

		public static Settings instance
		{
			get
			{
				return default(Settings);
			}
		}

		public string packageName
		{
			get
			{
				return default(string);
			}
		}

		public string checkUrl
		{
			get
			{
				return default(string);
			}
		}

		public string archiveUrl
		{
			get
			{
				return default(string);
			}
		}
	}
}
