using Survival.Islands.Data;
using UnityEngine;
using Zenject;

namespace Survival.Islands.View
{
	/// <summary>
	/// Switches an island between image, sprite and full view. Call Initial with the island path
	/// before the other methods.
	/// </summary>
	public class IslandView : MonoBehaviour
	{
		[Inject] private readonly DiContainer _diContainer;
		private IslandSprite _image;
		public GameObject Image;
		private IslandPoints _island;
		private string _islandPath;
		/// <summary>
		/// Read-only access to the points of the loaded island.
		/// </summary>
		public IslandPoints Island => _island;

		public void Initial(string islandPath)
		{
		}

		public void SpriteOn(bool sprite)
		{
		}

		public void ImageOn()
		{
		}

		public void IslandOn()
		{
		}

		public void IslandOff()
		{
		}
	}
}
