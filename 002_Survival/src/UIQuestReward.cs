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
}
