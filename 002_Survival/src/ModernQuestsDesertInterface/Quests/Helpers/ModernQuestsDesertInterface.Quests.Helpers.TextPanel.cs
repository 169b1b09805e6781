using Spreadsheets;
using UnityEngine;
using UnityEngine.UI;

namespace ModernQuestsDesertInterface.Quests.Helpers;

/// <summary>
/// Quest helper panel with a message text and a separate timer text.
/// </summary>
public class TextPanel : MonoBehaviour
{
	[SerializeField]
	private Text _text;

	[SerializeField]
	private Text _timer;

	public void SetText(string txt)
    {
		return;
	}

	public void Show(bool isShow)
    {
		return;
	}

	public void SetTimer(string txt, string time)
    {
		return;
	}
}
