using System.Collections.Generic;
using Survival.Models;
using UnityEngine;
using UnityEngine.Serialization;

namespace InteractionObjects.Model
{
	/// <summary>
	/// Editable data asset listing interaction objects, created through the DLC content menu.
	/// </summary>
	[CreateAssetMenu(fileName = "InteractionObjectsModel", menuName = "DLC Content/InteractionObjects/InteractionObjectsModel")]
	public class InteractionObjectsModel : DownloadableScriptableObject
	{
		/// <summary>
		/// The old serialized name keeps data saved under the earlier field name loading into this
		/// list.
		/// </summary>
		[SerializeField]
		[FormerlySerializedAs("_model")]
		private List<InteractionObject> _objects;
		/// <summary>
		/// Looks up an entry by uid.
		/// </summary>
		public InteractionObject Get(string uid)
		{
			return null;
		}
		public InteractionObjectsModel()
		{
		}
	}
}
