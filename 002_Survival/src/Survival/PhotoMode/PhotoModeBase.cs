using System;

namespace Survival.PhotoMode
{
	/// <summary>
	/// The photo mode installer's hook: binds a window through it while it is set.
	/// </summary>
	public static class PhotoModeBase
	{
		public static Action<UnityEngine.Object> OnPhotoMode;
	}
}
