/*
 * Shows a hint for an item count. It sets the animator's Show flag, writes the count as "x"
 * followed by the number (3 becomes x3), and puts the item's sprite on both the icon and the
 * outline. Close clears the flag.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

namespace Survival.Widgets
{
	public class UIHintSlot : MonoBehaviour
	{
		[SerializeField] private Animator _animator;
		[SerializeField] private Text _text;
		[SerializeField] private Image _icon;
		[SerializeField] private Image _outline;
		[SerializeField] private RectTransform _updateGrid;

		/// <summary>
		/// The parameter name is hashed once per instance and reused by every SetBool call.
		/// </summary>
		private readonly int _show = Animator.StringToHash("Show");

		public void Show(int count, string icon)
		{
			_animator.SetBool(_show, true);
			_text.text = string.Format("x{0}", count);
			_icon.sprite = Json.GetSprite(icon);
			_outline.sprite = Json.GetSprite(icon);
		}

		public void Show(int count, string icon, string name)
		{
			_animator.SetBool(_show, true);
			_text.text = string.Format("x{0}", count);
			_icon.sprite = Json.GetSprite(icon);
			_outline.sprite = Json.GetSprite(icon);
		}

		/// <summary>
		/// Plays the hint out again.
		/// </summary>
		public void Close()
		{
			_animator.SetBool(_show, false);
		}
	}
}
