/*
 * Shows one diary record as a UI row, with a header, body text and a "new" marker shown or hidden
 * by its alpha. SetDiaryData fills the row from a record and stores its Uid. SetRead then hides
 * the marker and passes that Uid to DiarySaver.
 */
using UnityEngine;
using UnityEngine.UI;

namespace DefaultNamespace
{
	public class DiaryRecordView : MonoBehaviour
	{
		[SerializeField] private Text _header;
		[SerializeField] private Text _mainTxt;
		[SerializeField] private CanvasGroup _signNewRecord;
		[HideInInspector] public string Uid;
		
		public void Set(string head, string txt)
		{
			_header.text = head;
			_mainTxt.text = txt;
		}

		public void SetWidth(float w)
		{
			RectTransform rt = (RectTransform)transform;
			// Only the width changes, so sizeDelta (300, 80) with w = 400 becomes (400, 80).
			rt.sizeDelta = new Vector2(w, rt.sizeDelta.y);
		}

		public void SetNew(bool isNew)
		{
			// The marker is optional, and without it the row never shows as new.
			if (_signNewRecord == null)
				return;
			
			_signNewRecord.alpha = isNew ? 1 : 0;
		}

		public void SetRead()
		{
			SetNew(false);
			// Uid is whatever was last assigned, normally by SetDiaryData.
			DiarySaver.SetRead(Uid);
		}

		/// <summary>
		/// Shows the record: its name and text, and whether it is new.
		/// </summary>
		public void SetDiaryData(DiaryValue data)
		{
			Uid = data.Uid;
			Set(data.LocalizationName, data.LocalizationDescr);
			SetNew(data.IsNew);
		}

		public void ResetText() => Set(string.Empty, string.Empty);

		public void Visible(bool isVisible) => gameObject.SetActive(isVisible);

		public void ShowAsNew() => SetNew(true);
	}
}
