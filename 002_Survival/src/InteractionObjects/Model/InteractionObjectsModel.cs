/*
 * Holds a downloadable list of interaction objects looked up by uid. It also keeps a static list
 * of MonoBehaviours that all instances share, with add and remove helpers.
 */
using System.Collections.Generic;
using Survival.Models;
using UnityEngine;
using UnityEngine.Serialization;

namespace InteractionObjects.Model
{
	[CreateAssetMenu(fileName = "InteractionObjectsModel", menuName = "DLC Content/InteractionObjects/InteractionObjectsModel")]
	public class InteractionObjectsModel : DownloadableScriptableObject
	{
		/// <summary>
		/// FormerlySerializedAs keeps asset data that was saved under the old field name.
		/// </summary>
		[SerializeField]
		[FormerlySerializedAs("_model")]
		private List<InteractionObject> _objects;
		public InteractionObject Get(string uid)
		{
			// The null-conditional returns null both when the list is unset and when no uid
			// matches.
			return _objects?.Find(x => x.Uid == uid);
		}
		public InteractionObjectsModel()
		{
		}

		/// <summary>
		/// The interaction points standing in the world (those that listen from the start).
		/// </summary>
		public static readonly List<MonoBehaviour> Components = new List<MonoBehaviour>();

		public static void AddComponent(MonoBehaviour component)
		{
			// The Contains check keeps each component in the list at most once.
			if (!Components.Contains(component))
				Components.Add(component);
		}

		/// <summary>
		/// Removing a component that is not in the list leaves it unchanged.
		/// </summary>
		public static void DestroyComponent(MonoBehaviour component) => Components.Remove(component);
	}
}
