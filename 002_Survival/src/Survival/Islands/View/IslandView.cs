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

		/// <summary>
		/// Finds the island's points and its far sprite among its children; the island's object comes from
		/// its path.
		/// </summary>
		public void Initial(string islandPath)
		{
			_islandPath = islandPath;
			_island = GetComponentInChildren<IslandPoints>(true);
			_image = GetComponentInChildren<IslandSprite>(true);
		}

		/// <summary>
		/// Shows the island as its far sprite, or not.
		/// </summary>
		public void SpriteOn(bool sprite)
		{
			if (_image != null)
				_image.gameObject.SetActive(sprite);
		}

		/// <summary>
		/// Only the picture of the island is shown.
		/// </summary>
		public void ImageOn()
		{
			if (Image != null)
				Image.SetActive(true);
			SpriteOn(false);
			if (_island != null)
				_island.gameObject.SetActive(false);
		}

		/// <summary>
		/// The whole island is shown, its picture and sprite hidden.
		/// </summary>
		public void IslandOn()
		{
			if (_island != null)
				_island.gameObject.SetActive(true);
			if (Image != null)
				Image.SetActive(false);
			SpriteOn(false);
		}

		public void IslandOff()
		{
			if (_island != null)
				_island.gameObject.SetActive(false);
			SpriteOn(true);
		}
	}
}
