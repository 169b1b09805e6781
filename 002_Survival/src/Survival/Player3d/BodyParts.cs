using UnityEngine;

namespace Survival.Player3d
{
	/// <summary>
	/// Tags a mesh object with its body part so clothing can hide it.
	/// </summary>
	public class BodyParts : MonoBehaviour
	{
		public TypeBodyParts Type;
	}
}
