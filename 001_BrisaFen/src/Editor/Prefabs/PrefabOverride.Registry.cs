using System.Collections.Generic;
using UnityEngine;
using BrisaFen.Editor.Prefabs.Overrides;

namespace BrisaFen.Editor.Prefabs
{
	/// <summary>
	/// A property override of the older format is a PropertyOverride by its path, so PrefabOverrides
	/// can move it into the new format as it is. Components whose overrides are kept up to date are
	/// registered here, each once.
	/// </summary>
	public partial class PrefabOverride : PropertyOverride
	{
		static readonly List<Component> _registered = new List<Component>();

		public PrefabOverride(string path) : base(path)
		{
			_path = path;
		}

		public static bool IsRegistered(Object target)
		{
			return target is Component component && _registered.Contains(component);
		}

		public static void RegisterInUpdateManager(Component component)
		{
			if (!_registered.Contains(component))
				_registered.Add(component);
		}
	}
}
