/*
 * Writes a message, and optionally a timer string, into two serialized Text fields, and shows or
 * hides the panel by toggling its GameObject; SetText(txt, time) just forwards to SetTimer.
 */
using Spreadsheets;
using UnityEngine;
using UnityEngine.UI;

namespace ModernQuestsDesertInterface.Quests.Helpers;

public class TextPanel : MonoBehaviour
{
	[SerializeField]
	private Text _text;

	[SerializeField]
	private Text _timer;

	public void SetText(string txt)
    {
		_text.text = txt;
	}

	public void Show(bool isShow)
    {
		gameObject.SetActive(isShow);
	}

	public void SetTimer(string txt, string time)
    {
		_text.text = txt;
		_timer.text = time;
	}

	public void SetText(string txt, string time) => SetTimer(txt, time);
}
