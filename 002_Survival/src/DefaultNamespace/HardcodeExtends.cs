using UnityEngine;

namespace DefaultNamespace
{
	/// <summary>
	/// Assets the code names directly: the main font and the backup one (for signs the main lacks).
	/// </summary>
	public static class HardcodeExtends
	{
		public static class Fonts
		{
			public static Font Main => Resources.Load<Font>("Fonts/Main");
			public static Font Backup => Resources.Load<Font>("Fonts/Backup");
		}
	}
}
