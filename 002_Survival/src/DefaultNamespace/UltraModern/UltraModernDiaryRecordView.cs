using UnityEngine;
using UnityEngine.UI;

namespace DefaultNamespace.UltraModern
{
    /// <summary>
    /// Diary entry view; Uid is set from code and hidden from the Inspector so it is never edited
    /// by hand.
    /// </summary>
    public class UltraModernDiaryRecordView : MonoBehaviour
    {
        [SerializeField] 
        private Text _header;
        [SerializeField] 
        private Text _mainTxt;
        [SerializeField] 
        private CanvasGroup _signNewRecord;
        [HideInInspector] 
        public string Uid;

        public void Set(string head, string txt)
        {
            _header.text = head;
            _mainTxt.text = txt;
        }

        public float GetTextSize()
        {
            return _mainTxt.preferredHeight;
        }
        
        /// <summary>
        /// Marks the entry as new or not; _signNewRecord is the canvas group for that mark.
        /// </summary>
        public void SetNew(bool isNew)
        {
            if (_signNewRecord == null)
                return;

            _signNewRecord.alpha = isNew ? 1 : 0;
        }

        public void SetRead()
        {
            SetNew(false);
            DiarySaver.SetRead(Uid);
        }

        public void Set(DiaryValue record)
        {
            Uid = record.Uid;
            Set(record.LocalizationName, record.LocalizationDescr);
        }

        public void SetRead(bool isRead)
        {
            if (isRead)
                SetRead();
        }
    }
}
