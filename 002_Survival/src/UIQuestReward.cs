/*
 * Shows one quest reward by loading its icon sprite from Resources by path and writing the count
 * text.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIQuestReward : MonoBehaviour
{
	// Fields
	[SerializeField]
	private Image _background;
	[SerializeField]
	private Image _icon;
	[SerializeField]
	private Text _count;

	public void Set(string icon, string count)
	{
		// The path is relative to a Resources folder, and a missing asset yields a null sprite.
		_icon.sprite = Resources.Load<Sprite>(icon);
		_count.text = count;
	}
}
