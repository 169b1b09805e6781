using UnityEngine;

namespace Survival.Player3d
{
	/// <summary>
	/// Tags a mesh object with its body part so clothing can hide it.
	/// </summary>
	public class BodyParts : MonoBehaviour
	{
		public TypeBodyParts Type;

		/// <summary>
		/// The player's model finds each part's mesh by its name; a part not found is marked.
		/// </summary>
		public string Name => name;
		public GameObject Part;
		public bool IsNull;
		public TypeBodyParts TypeBodyParts => Type;
	}
}
