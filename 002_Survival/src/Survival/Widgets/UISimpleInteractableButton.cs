/*
 * Swaps the button's image between an active sprite and an inactive sprite.
 */
using Acme.Gui.Abstractions;
using UnityEngine;
using UnityEngine.UI;
using Survival.Widgets.UI.Button;

namespace Survival.Widgets
{
	public class UISimpleInteractableButton : UISimpleButton
	{
		[SerializeField] private Sprite mDeactiveSprite;
		[SerializeField] private Sprite mActiveSprite;

		private Image _image;

		public void SetSpriteActive()
		{
			// The image is looked up on every call, including inactive children, so either setter
			// works without any earlier setup.
			_image = GetComponentInChildren<Image>(true);
			_image.sprite = mActiveSprite;
		}
		
		public void SetSpriteDeactive()
		{
			_image = GetComponentInChildren<Image>(true);
			_image.sprite = mDeactiveSprite;
		}
	}
}
