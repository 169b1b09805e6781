using System;
using System.Collections.Generic;
using UnityEngine;

using Object = UnityEngine.Object;

namespace BrisaFen.Editor.Prefabs
{
	/// <summary>
	/// Component overrides makes it possible to override a specific component. This is specified by type which means
	/// the same type overrides will be applied to a very component of that type.
	/// </summary>
	[Serializable]
	[Obsolete]
	public sealed class PrefabOverrideComponent
	{
		#region Fields

		/// <summary>
		/// Inspector-only state. It is serialized with the record but takes no part in finding or
		/// applying overrides.
		/// </summary>
		[SerializeField] bool _isExpanded;
		[SerializeField] string _typeName;
		[SerializeField] PrefabOverride[] _overrideProperties;

		#endregion

		public PrefabOverrideComponent(string typeName)
		{
			_typeName = typeName;
		}

		#region Public properties
		
		/// <summary>
		/// Target a Prefab component that override should only apply to that specific component.
		/// </summary>
		public Object Target { get; set; }

		/// <summary>
		/// Toggles if the component override is expanded or not in the inspector and thus only applies to edition.
		/// </summary>
		public bool IsExpanded
		{
			get => _isExpanded;
			set => _isExpanded = value;
		}

		/// <summary>
		/// Reading Properties replaces a null array with an empty one, so Count is 0 rather than
		/// throwing.
		/// </summary>
		public int Count => Properties.Length;
		
		/// <summary>
		/// Gets the type name of the target element.
		/// </summary>
		public string ComponentType => _typeName;

		/// <summary>
		/// The array of property overrides the patch function will run over.
		/// </summary>
		public PrefabOverride[] Properties => _overrideProperties ?? (_overrideProperties = new PrefabOverride[0]);

		#endregion

		#region Add/remove property

		/// <summary>
		/// Add a property override with just a reference. This is used to reference serialized properties in the GameObject.
		/// </summary>
		public PrefabOverride AddProperty(string property)
		{
			// An existing record with the same path is replaced by this fresh one. Every value
			// stored on the old record is lost.
			var override_property = new PrefabOverride(property);
			var overrideIndex = IndexOf(property);
			if (overrideIndex >= 0)
				_overrideProperties[overrideIndex] = override_property;
			else
			{
				if (_overrideProperties == null)
					_overrideProperties = new PrefabOverride[] { override_property };
				else
				{
					// The array is rebuilt on every add, so each add costs a full copy. A caller
					// still holding the old array keeps seeing the old contents.
					var propertiesList = new List<PrefabOverride>(_overrideProperties);
					propertiesList.Add(override_property);
					_overrideProperties = propertiesList.ToArray();
				}
			}
			return override_property;
		}
		
		/// <summary>
		/// Remove a previously added property from the override array
		/// </summary>
		public void RemoveProperty(string property)
		{
			// Only the first record with a matching path is removed. Any later duplicate stays in
			// the array.
			var overrideIndex = IndexOf(property);
			if (overrideIndex < 0)
			{
				// A missing path is logged, not thrown, so calling this twice is harmless.
				Debug.LogWarning($"PrefabOverride {property} doesn't exist and thus can't be removed.", Target);
				return;
			}
			// The array is rebuilt and the indices of all later entries shift down by one. Cached
			// indices from IndexOf become stale.
			var propertiesList = new List<PrefabOverride>(_overrideProperties);
			propertiesList.RemoveAt(overrideIndex);
			_overrideProperties = propertiesList.ToArray();
		}
		
		/// <summary>
		/// Returns the internal serialized array index where the property can be found. If no property exist -1 is returned.
		/// </summary>
		public int IndexOf(string property) => Array.FindIndex(Properties, p => p.Path == property);

		#endregion

		#region Get property

		/// <summary>
		/// Get a property by its internal index in the serialized array
		/// </summary>
		public PrefabOverride GetPropertyAt(int index) => Properties[index];

		/// <summary>
		/// Find a property from the property string
		/// </summary>
		public PrefabOverride GetProperty(string property)
		{
			var overrideIndex = IndexOf(property);
			// A null result means no record has this path. Callers must check for null before
			// reading values.
			return overrideIndex >= 0 ? GetPropertyAt(overrideIndex) : null;
		}

		#endregion
	}
}
