using UnityEngine;

namespace Survival.GlobalMap.Pathway.Data
{
	public partial class PathViewSettingsData
	{
		/// <summary>
		/// The line's width along the path, and how its texture is laid along it.
		/// </summary>
		public AnimationCurve WidthCurve;
		public LineTextureMode TextureMode;
	}
}
